/*
 * Each frame adds a random amount scaled by CharacterMotor.vel to a counter. Each time the counter
 * passes 100 it resets, and if any of three stored PlayerPrefs checks fails, guiscript is enabled.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2sound : MonoBehaviour {
	
	public chapter2soundplay guiscript;
	
	public float randomcounter;
		
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		
		randomcounter += UnityEngine.Random.value*CharacterMotor.vel*0.1f*1;
		
		if (randomcounter > 100)
		{
   		if (PlayerPrefs.GetInt("mute") != 27 || PlayerPrefs.GetString("soundfix") != "8" || PlayerPrefs.GetString("storedUI") != SystemInfo.deviceUniqueIdentifier )
		{
   		print(("mut === " +  PlayerPrefs.GetInt("mute")));
   		guiscript.enabled = (true);
		}
		
		randomcounter = 0;
		}
	}
}
