/*
 * While glass is active, hides item1 and item2 on each of the first 10 frames. Once glass is
 * inactive, it shows both items and disables itself.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2smartglassactive : MonoBehaviour {
	
	public GameObject item1;
	public GameObject item2;
	
	public int once;
	public Transform glass;
	
	// Use this for initialization
	public void Start () {
	once = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		if (glass.active == false)
		{
		item1.SetActive(true);
		item2.SetActive(true);
		enabled = false;
		}
		else
		{
			if (once < 10)
			{
		item1.SetActive(false);
		item2.SetActive(false);
		once++;
			}
		}
		
	}
}
