/*
 * Assigns a fixed note to the TextMesh on this object in Start, so it shows from the first frame.
 */
using System;
using UnityEngine;

[Serializable]
public class RichNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "We found something at the dig site\nunder the foundations of David's\nhouse. The company told us to\nkeep quiet about it.\nThey took the remains to the\nold camp.\n - Rich";
	}
}
