/*
 * Sets a short fixed note, including one blank line, on this object's TextMesh at start.
 */
using System;
using UnityEngine;

[Serializable]
public class RichardNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "She rose from the water.\nShe keeps calling me in.\nI can no longer resist.\nI must join her.\n\n- Richard";
	}
}
