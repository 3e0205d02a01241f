/*
 * Pushes its rigidbody by force for the first three physics steps, adds an upward kick on step 20
 * and destroys itself on step 30.
 */
using UnityEngine;

	[System.Serializable]
	public class chapter2cartrage : MonoBehaviour {
	

	public int a;	
	
	public Vector3 force;
	
	public virtual void  Start (){		
		a=0;	
	}
	
	public virtual void  FixedUpdate (){
			if (a<3){
				rigidbody.AddRelativeForce(force);			
			}
			a+=1;
			if (a==20) {
				rigidbody.AddRelativeForce(0,300,0);
			}
			if (a==30) {
				Destroy (gameObject);
			}
	}
	
	
}
