/*
 * On start, puts a fixed note into the TextMesh component of the same game object.
 */
using System;
using UnityEngine;

[Serializable]
public class TomNote : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		textMesh.text = "I saw her standing on the\nbridge. Black hair,grey skin,\nred eyes. \nShe fell back into the water\nI'm going to join her\nit's the only way.\n - Tom";
	}
}
