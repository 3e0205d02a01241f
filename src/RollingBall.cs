/*
 * Steers a rigidbody from arrow or WASD keys each physics step, pushing along the main camera's
 * forward (450 ahead, 250 back) and turning by its up vector.
 */
using UnityEngine;

[System.Serializable]
public class RollingBall : MonoBehaviour {
	
	public virtual void FixedUpdate () {
		if(Input.GetKey("up") || Input.GetKey("w")) 
			rigidbody.AddForce(Camera.main.transform.forward * 450);
	
	 	 if(Input.GetKey("down") || Input.GetKey("s")) 
			rigidbody.AddForce(Camera.main.transform.forward * -250);
	
		 if(Input.GetKey("right") || Input.GetKey("d")) 
			transform.Rotate(Camera.main.transform.up , Space.World);
	
		 if(Input.GetKey("left") || Input.GetKey("a")) 
			transform.Rotate(-Camera.main.transform.up , Space.World);
		
	}
	  
}
