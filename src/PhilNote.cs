/*
 * Fills the attached TextMesh with a fixed note at start; the object must carry a TextMesh for
 * this to work.
 */
using System;
using UnityEngine;

[Serializable]
public class PhilNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "I could feel her touch my shoulder.\nI was too scared to turn around.\nShe feeds off fear, she wants revenge.\nThey should of left her in the ground.\nNow people are going missing.\n - Phil";
	}
}
