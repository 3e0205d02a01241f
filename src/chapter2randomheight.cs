using UnityEngine;
using System;
/// <summary>
/// Moves the object to a new random local height from 0 to 4 on every frame.
/// </summary>
[Serializable]
public class chapter2randomheight : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		float newY = UnityEngine.Random.value * 4;
		Vector3 currPos = transform.localPosition;
		currPos.y = newY;
		transform.localPosition = currPos;
	}
}
