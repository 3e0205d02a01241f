/*
 * Tilts hand on its local x axis in steps: toward 305 degrees while a non-APlayer collider is in
 * the trigger, otherwise back toward about 350.
 */
using UnityEngine;

public class chapter2handraise : MonoBehaviour {
	
	public Transform hand;
	public int up;
	public int t;
	
	void Start () {
	
	
	
	}
	void OnTriggerEnter (Collider other) {
	  
	if(other.collider.name != "APlayer"){t = 0;up = 1;}
   

	}
	void OnTriggerStay (Collider other) {
      
	if(other.collider.name != "APlayer"){t = 0;up = 1;}
   
    }
	void OnTriggerExit (Collider other) {
      up = 0;
    }
	
	void FixedUpdate()
	{
		// Contact resets t, so up ends 50 fixed steps after the last contact, and movement stops
		// when t reaches 300.
		if(t == 50){up = 0;}
		if(chapter2pulse.dead==1)
		{
	    // When dead, it turns one degree per step regardless of t.
	    if(!(hand.localEulerAngles.x < 305)){var angles = hand.localEulerAngles;angles.x = angles.x-1;hand.localEulerAngles = angles;}
		}
		else if(!(t >= 300)){t = t+1;
		if(up == 1)
		{
	    if(!(hand.localEulerAngles.x < 305)){var angles = hand.localEulerAngles;angles.x = angles.x-5;hand.localEulerAngles = angles;}
		}
		else
		{
		if(!(hand.localEulerAngles.x > 349)){var angles = hand.localEulerAngles;angles.x = angles.x+5;hand.localEulerAngles = angles;}
		}}
	}
}
