/*
 * Loops soundcue while the object is visible. Start leaves both the script and the source
 * disabled, and becoming visible enables them. After the object becomes invisible, the current
 * play finishes before both are disabled again.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2soundcue : MonoBehaviour {
	
	
	public AudioSource soundcue;
	
	public int AT;
	
	public int Aoff;
	
	void OnBecameVisible()
	{
		enabled = (true);
		soundcue.enabled = true;
		Aoff = 0;
	}
	
	void OnBecameInvisible()
	{
		Aoff = 1;
	}
	
	// Use this for initialization
	public void Start () {
		soundcue.enabled = false;
		Aoff = 0;
		enabled = false;
	}
	
	// Update is called once per frame
	public void Update () {
	
	if (soundcue.isPlaying == false)
	{
		if (Aoff == 1)
		{
		soundcue.enabled = false;
		Aoff = 0;
		enabled = false;
		}
		else
		soundcue.Play();
	}
	}
}
