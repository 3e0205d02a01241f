/*
 * Adds a slow random wobble to this object's rotation by nudging the raw quaternion components of
 * trans and easing toward it.
 */
using UnityEngine;

[System.Serializable]
public class camerashake : MonoBehaviour 
{
	
	public float rad = 0.0F;
	public int t = 0;
	public int tt = 0;
	public Transform trans;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		 // t counts frames; every 51st frame rad is re-rolled in [0, 0.01) and t restarts, so the
		 // nudges grow with t between rolls.
		 t++;
		 if(t > 50)
		 {		
		   rad = Random.value * 0.01F;
		   t = 0;
		 }
		 
		 Quaternion rot;
		 // A rad above 0.005 drifts y down and x and z up, and below 0.005 it does the reverse;
		 // exactly 0.005 leaves trans unchanged.
		 if(!(rad <= 0.005F))
		 {
		   rot = trans.transform.localRotation;
		   rot.y = trans.transform.localRotation.y - (Random.value * 0.00001F)*t;	
		   trans.transform.localRotation = rot;	
		   rot = trans.transform.localRotation;
		   rot.x = trans.transform.localRotation.x + (Random.value * 0.00001F)*t;	
		   trans.transform.localRotation = rot;	
		   rot = trans.transform.localRotation;
		   rot.z = trans.transform.localRotation.z + (Random.value * 0.00001F)*t;	
		   trans.transform.localRotation = rot;
		 }
		 if(!(rad >= 0.005F))
		 {
		   rot = trans.transform.localRotation;
		   rot.y = trans.transform.localRotation.y + (Random.value * 0.00001F)*t;	
		   trans.transform.localRotation = rot;	
		   rot = trans.transform.localRotation;
		   rot.x = trans.transform.localRotation.x - (Random.value * 0.00001F)*t;	
		   trans.transform.localRotation = rot;	
		   rot = trans.transform.localRotation;
		   rot.z = trans.transform.localRotation.z - (Random.value * 0.00001F)*t;	
		   trans.transform.localRotation = rot;
		 }	
		 // Eases this object's world rotation toward trans by a fraction of deltaTime each frame.
		 transform.rotation = Quaternion.Lerp(transform.rotation, trans.transform.rotation, 1 * Time.deltaTime);
		 // Every 201 frames the x, y and z components of trans are zeroed with w kept, pulling the
		 // drift back.
		 if(tt > 200)
		 {
		    rot = trans.transform.localRotation;
		    rot.y = 0;
		    trans.transform.localRotation = rot;
		    rot = trans.transform.localRotation;
			rot.x = 0;
		    trans.transform.localRotation = rot;
		    rot = trans.transform.localRotation;
			rot.z = 0;
		    trans.transform.localRotation = rot;
		 	tt = 0;
		 }
		 tt++;
		
	}
}
