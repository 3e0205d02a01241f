/*
 * Creates an AudioSource at runtime from a named resource, plays it a set number of times with
 * changing pitch, then tears it down and destroys the object. Playing can wait until transtart
 * drops below y 0, and the object is destroyed first if transtop drops below y 0. Teardown spreads
 * over 50 frames: the source goes at 10, unused assets are unloaded at 20, and the object is
 * destroyed at 50.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2soundcueonce : MonoBehaviour {
	
	
	public AudioClip clip;
	public AudioSource soundcue;
	public int AT;
	
	public int Aoff;
	
	public int playcount;
	public int playcountset;
	public float pitch1;
	public float pitch2;
	public float pitch3;
	
	public int end;
	
	public int start;
	public string audioname;
	
	public Transform transtop;
	public Transform transtart;
	public int playenabled;
	
	public int logoff;
	
	public int killonstart;
	
	void OnBecameVisible()
	{
		enabled = (true);
	}
	
	void OnBecameInvisible()
	{
		if (playenabled == 0)
		enabled = false;
	}
	
	public void Start () {
	
		// With killonstart 0, the script stays off until the object is first seen.
		if (killonstart == 0)
		enabled = false;
	}
	
	public void Update () {
	
	if (playenabled == 0)
	{
	if (transtop != null)
	if (transtop.position.y < 0)
	{
	Destroy(gameObject);
	}
	
	if (transtart != null)
	{
	if (transtart.position.y < 0)
	{
	playenabled = 1;
	}
	}
	else
	playenabled = 1;
	}
	
	
	
	
	if (start == 0)
	{
	
	soundcue = (AudioSource)(this.gameObject.AddComponent(typeof(AudioSource)));
	
	soundcue.clip = Resources.Load(audioname) as AudioClip;
	soundcue.dopplerLevel = 0;
	if (logoff == 1)
	{
	soundcue.rolloffMode = AudioRolloffMode.Logarithmic;
	soundcue.minDistance = 10;
	}
	else
	soundcue.rolloffMode = AudioRolloffMode.Linear;
	
	start = 1;
	}
	
	if ((soundcue != null || end > 0) && playenabled == 1)
	{
	if (end > 0)
	{
	end++;
	
	if (end == 10)
	{
	clip = null;
	DestroyImmediate(soundcue, true);
	}
	
	if (end == 20)
	Resources.UnloadUnusedAssets();
	
	if (end == 50)
	{
	enabled = false;
	Destroy(gameObject);
	}
	}
	else
		
		if (soundcue.isPlaying == false)
		{
		playcount++;
    			
		// playcount rises each time the source is idle, including the first frame. With
		// playcountset 4 it plays at counts 1, 2 and 3 using pitch1, pitch1 and pitch2, then stops
		// at count 4.
		if (playcount < playcountset)
		{	
		if (playcount == 2)
		{
		soundcue.pitch = pitch1;
		soundcue.Play();
		}
		else
		if (playcount == 3)
		{
			soundcue.pitch = pitch2;
			soundcue.Play();
		}	
		
		
		else
		if (playcount == 4)
		{
		soundcue.pitch = pitch3;
		soundcue.Play();
		}
		
		else
		{
		soundcue.pitch = pitch1;
		soundcue.Play();
		}
		}
		else
		{
		soundcue.pitch = pitch1;
		soundcue.Stop();
		soundcue.enabled = false;
		
		if (end == 0)
		end = 1;
		}
		}
	}
	}
}
