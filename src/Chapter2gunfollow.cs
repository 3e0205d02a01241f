/*
 * Each physics step turns and moves this object toward handstemp, with interpolation factors of
 * angle*speed and distance*speedM, so it closes a larger share of the gap when further away.
 */
using UnityEngine;

public class Chapter2gunfollow : MonoBehaviour {
public Transform handstemp;
public float speed;
public float speedM;
public float angle;
public float distanceT;

	// Use this for initialization
	void Start () {
	
	
	}
	
	
	void FixedUpdate () {

angle = Quaternion.Angle(
		transform.rotation,
		handstemp.rotation
		);
 distanceT = Vector3.Distance (transform.position,handstemp.transform.position);



 transform.rotation = Quaternion.Slerp(
		transform.rotation, handstemp.rotation, angle*speed);
		
		 transform.position= Vector3.Lerp(transform.position,handstemp.transform.position , distanceT*speedM );
		
	
	}
}
