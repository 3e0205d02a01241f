/*
 * Cycles five slide objects, keeping one active and beeping on each step. The position is held in
 * a static counter shared by all instances. The beep source stays disabled until the first
 * slideadd call.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2slides : MonoBehaviour {
	
	public static int slide;
	
	public GameObject slide1;
		public GameObject slide2;
	public GameObject slide3;
	public GameObject slide4;
	public GameObject slide5;
		
	public AudioSource audiobeep;
	
	// Use this for initialization
	public void Start () {
		audiobeep.enabled = false;
	}
	
	public void slideadd()
	{
	audiobeep.enabled = true;
	// The counter is incremented before the checks, so the 0 branch runs only if the counter was
	// -1. Starting from 0, the first call shows slide2.
	slide++;
		
		if (slide == 0)
		{
		audiobeep.Play();
		slide1.gameObject.SetActive(true);
		slide2.gameObject.SetActive(false);
		slide3.gameObject.SetActive(false);
		slide4.gameObject.SetActive(false);
		slide5.gameObject.SetActive(false);	
		}
		
		if (slide == 1)
		{
		audiobeep.Play();
		slide1.gameObject.SetActive(false);
		slide2.gameObject.SetActive(true);
		slide3.gameObject.SetActive(false);
		slide4.gameObject.SetActive(false);
		slide5.gameObject.SetActive(false);	
		}
		
		if (slide == 2)
		{
		audiobeep.Play();
		slide1.gameObject.SetActive(false);
		slide2.gameObject.SetActive(false);
		slide3.gameObject.SetActive(true);
		slide4.gameObject.SetActive(false);
		slide5.gameObject.SetActive(false);	
		}
		
		if (slide == 3)
		{
		audiobeep.Play();
		slide1.gameObject.SetActive(false);
		slide2.gameObject.SetActive(false);
		slide3.gameObject.SetActive(false);
		slide4.gameObject.SetActive(true);
		slide5.gameObject.SetActive(false);	
		}
		
		if (slide == 4)
		{
		audiobeep.Play();
		slide1.gameObject.SetActive(false);
		slide2.gameObject.SetActive(false);
		slide3.gameObject.SetActive(false);
		slide4.gameObject.SetActive(false);
		slide5.gameObject.SetActive(true);	
		}
		
		// At 5 the cycle wraps: slide1 is shown and the counter returns to 0, so the next call
		// shows slide2 again.
		if (slide == 5)
		{
		audiobeep.Play();
		slide1.gameObject.SetActive(true);
		slide2.gameObject.SetActive(false);
		slide3.gameObject.SetActive(false);
		slide4.gameObject.SetActive(false);
		slide5.gameObject.SetActive(false);	
			slide = 0;
		}
		
	}
}
