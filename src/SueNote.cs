/*
 * Loads a fixed note into the attached TextMesh once, in Start, with line breaks set in the
 * string.
 */
using System;
using UnityEngine;

[Serializable]
public class SueNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "I know Jim did not believe\nme but I saw that face.\nI heard her calling.\nThis was supposed to be\nour peaceful place,\nit smelt of death.\n - Sue";
	}
}
