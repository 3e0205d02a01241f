/*
 * Writes a short note into the TextMesh on this object when the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class JaneNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "She is here, I know it.\nThoses voices in the night\nI can almost moke out what\nthey are saying - \n'Peek a Boo'\n'PEEK A BOO'\n- Jane";
	}
}
