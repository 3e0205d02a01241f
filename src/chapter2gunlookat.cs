/*
 * Turns this object toward target each frame, with a turn step scaled by a running average of the
 * target to targetmirror distance.
 */
using UnityEngine;

public class chapter2gunlookat : MonoBehaviour {
	public Transform target,targetmirror;
	public Vector3 dir;
	
    public Quaternion targetRotation;//define a spin script

    // move speed
	public float speed;
	
	public int t;
	public float angle;
	public float angle1,angle2,angle3,angle4,angle5;
	
	

	
	void Start () {
		
		
		
	}
	void Update () {
		
		// t cycles 0 to 4, so each frame overwrites one of five samples; samples 1,1,1,2,5 average
		// to 2.
		if(t == 0){angle1 = Vector3.Distance(target.transform.position,targetmirror.transform.position);t = 1;}
		else if(t == 1){angle2 = Vector3.Distance(target.transform.position,targetmirror.transform.position);t = 2;}
		else if(t == 2){angle3 = Vector3.Distance(target.transform.position,targetmirror.transform.position);t = 3;}
		else if(t == 3){angle4 = Vector3.Distance(target.transform.position,targetmirror.transform.position);t = 4;}
		else if(t == 4){angle5 = Vector3.Distance(target.transform.position,targetmirror.transform.position);t = 0;}
		
		angle = (angle1+angle2+angle3+angle4+angle5)/5;
		
		dir = target.position - transform.position;
		
		
		targetRotation = Quaternion.LookRotation( dir );
		
		// Turns at most angle*speed degrees per frame, not scaled by frame time, so a wider gap
		// turns faster.
		transform.rotation = Quaternion.RotateTowards( transform.rotation, targetRotation, angle * speed );
	
	}
}
