/*
 * Sets the TextMesh on the same object to a multi-line note when it starts; the text is static,
 * with explicit line breaks.
 */
using System;
using UnityEngine;

[Serializable]
public class DavidNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "The smell was getting worse. I asked\nthem to dig under the house. What\nthey found was evil. Soon things\nstarted to move in the house.\nI told them to take what they found\nfar away.\n    - David";
	}
}
