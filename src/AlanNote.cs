/*
 * Shows a fixed handwritten note on this object's TextMesh once, when the component starts, and
 * never changes it afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class AlanNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "It was dark but | could make\nout the shape of a girl at\nthe end of my bed.\nA second later she was gone.\nThere is only one way\nto stop the voices. - Alan";
	}
}
