using UnityEngine;
using System;
/// <summary>
/// Turns chapter2gunlookat off at frame 60 and back on at frame 100. The counter never resets, so
/// this happens once.
/// </summary>
[Serializable]
public class chapter2resetscript : MonoBehaviour {
	
	
	public GameObject targetObj;
	public GameObject targetObjpos;
	
	public int t;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	t++;
	
	if (t == 60)
	(GetComponent("chapter2gunlookat") as chapter2gunlookat).enabled = false;
		
	if (t == 100)
	(GetComponent("chapter2gunlookat") as chapter2gunlookat).enabled = true;
	}
}
