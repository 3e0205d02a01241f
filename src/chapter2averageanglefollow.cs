/*
 * Smooths this object's rotation by setting it each frame to the component-wise mean of the
 * target's last five sampled rotations.
 */
using UnityEngine;

	[System.Serializable]
	public class chapter2averageanglefollow : MonoBehaviour {
	
    public Transform target;  // Object that this object will follow.
	
	public int t;
	
	public Quaternion v1;
	public Quaternion v2;
	public Quaternion v3;
	public Quaternion v4;
	public Quaternion v5;
	public Quaternion v6;
	public Quaternion v7;
	public Quaternion v8;
	public Quaternion v9;
	public Quaternion v10;
	public Quaternion result;
	
	
	public virtual void  Start(){
	}
	
	public virtual void  Update (){
		
		// Starting from 0, t cycles from 0 to 4 because state 4 resets it. Only v1 to v5 are
		// refreshed, each overwritten once every five frames.
		if(t==0) {			
			v1 = target.transform.rotation;
			t=1;
		} else
		if(t==1) {
			v2 = target.transform.rotation;
			t=2;
		} else
		if(t==2) {			
			v3 = target.transform.rotation;
			t=3;
		} else
		if(t==3) {			
			v4 = target.transform.rotation;
			t=4;
		} else
		if(t==4) {
			v5 = target.transform.rotation;
			t=0;
		} else
		if(t==5) {
			v6 = target.transform.rotation;
			t=6;
		} else
		if(t==6) {			
			v7 = target.transform.rotation;
			t=7;
		} else
		if(t==7) {			
			v8 = target.transform.rotation;
			t=8;
		} else
		if(t==8) {
			v9 = target.transform.rotation;
			t=9;
		} else
		if(t==9) {
			v10 = target.transform.rotation;
			t=0;
		}
		
		// Before five frames have passed, unset samples are all-zero quaternions, so the first
		// frame yields v1 divided by 5.
		result.x = (v1.x + v2.x + v3.x + v4.x + v5.x) / 5;
		result.y = (v1.y + v2.y + v3.y + v4.y + v5.y) / 5;
		result.z = (v1.z + v2.z + v3.z + v4.z + v5.z) / 5;
		result.w = (v1.w + v2.w + v3.w + v4.w + v5.w) / 5;
	
		transform.rotation = result;
	
	}
}
