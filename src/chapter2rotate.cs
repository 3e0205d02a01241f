using UnityEngine;
using System;
/// <summary>
/// Rotates by rote each frame, so the speed depends on frame rate.
/// </summary>
[Serializable]
public class chapter2rotate : MonoBehaviour {
	
	public Vector3 rote;
		
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	transform.Rotate(rote);
	}
}
