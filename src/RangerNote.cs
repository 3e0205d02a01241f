/*
 * Gives the attached TextMesh a fixed warning note on start, with line breaks already placed in
 * the string.
 */
using System;
using UnityEngine;

[Serializable]
public class RangerNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "Please leave the island now\nit's not safe. They found\nsomething they should not\nhave. I won't let her take\nme too. I will end it myself.\n - Ranger";
	}
}
