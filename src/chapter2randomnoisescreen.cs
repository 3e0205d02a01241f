/*
 * Each frame sets local y to its start value plus a random offset of up to half of randd either
 * way, so 0.3 gives ±0.15. x and z are left alone.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2randomnoisescreen : MonoBehaviour {
	
	public float randd = 0.3f;
	public float xs;
	public float ys;
	
	void OnBecameVisible()
	{
	}
	
	void OnBecameInvisible()
	{
	}
	
	// Use this for initialization
	public void Start () {
	ys = transform.localPosition.y;
	}
	
	// Update is called once per frame
	public void Update () {
	
		float newY = ys + ( UnityEngine.Random.value - 0.5f ) * randd;
		Vector3 currPos = transform.localPosition;
		currPos.y = newY;
		transform.localPosition = currPos;
	}
}
