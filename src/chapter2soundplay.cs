/*
 * While enabled, draws a full-width warning button on each GUI pass and sets menuphonescript.menu
 * and chapter2start.startmenulive to 1. Pressing the button opens a store page in the browser.
 */
using UnityEngine;
using System;


[Serializable]
public class chapter2soundplay : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	}
	
	public void OnGUI()
	{
		menuphonescript.menu = 1;
		chapter2start.startmenulive = 1;
		
		if (GUI.Button (new Rect (10, Screen.height/2 - 60, Screen.width - 20, 120), "WARNING\n\nThis software has been illegally obtained.\nIf you wish to continue to use this software\nplease purchase a legal copy from Google Play."))
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.google.android.apps.maps");
	}
}
