/*
 * Jitters the object's local z around its start value each frame while MenuQuality.qualitylow is
 * 0; otherwise it moves the object to z -100 and disables itself. After becoming invisible it runs
 * 111 more frames before disabling, and becoming visible re-enables it.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2randomnoise : MonoBehaviour {
	
	public float randd = 0.3f;
	public float xs;
	public float zs;
	public int Aoff;
	public int at;
	
	void OnBecameVisible()
	{
		enabled = true;
		at = 0;
		Aoff = 0;
	}
	
	void OnBecameInvisible()
	{
		Aoff = 1;
	}
	
	// Use this for initialization
	public void Start () {
		enabled = true;
		zs = transform.localPosition.z;
	}
	
	// Update is called once per frame
	public void Update () {
	
		if (MenuQuality.qualitylow == 0)
		{
	
			// With randd 0.3 the offset stays within ±0.15.
			float newZ = zs + ( UnityEngine.Random.value - 0.5f ) * randd;
			Vector3 currPos = transform.localPosition;
			currPos.z = newZ;
			transform.localPosition = currPos;
		}
		else
		{
			Vector3 currPos = transform.localPosition;
			currPos.z = -100;
			transform.localPosition = currPos;
			enabled = false;
		}
		
		
		if (Aoff == 1)
		{
			at++;
			if (at > 110)
			{
			at = 0;
			Aoff = 0;
			enabled = false;
			}
		}
	}
}
