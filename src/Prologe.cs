/*
 * Fills the TextMesh on the same GameObject with a fixed prologue paragraph once, at Start. The
 * embedded \n breaks decide where each line wraps, and Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Prologe : MonoBehaviour 
{
	
	public virtual void Start()
	{ 
	   TextMesh bm = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
	   bm.text = "I had heard rumors about these woods as\na child, it seemed natural that my first\ninvestigation would be set here.\nI was told that nobody from the local\ntown would dare come here at night.\nIt was time that the mystery was\nuncovered, with that in mind I decided to\ncamp here over night.";
	}
	
	public virtual void Update()
	{
	}
	
} // end of Prologe
