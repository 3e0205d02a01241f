/*
 * Sets the static collied to 1 on any trigger entry or stay and to 0 on exit; because it is
 * shared, one exit clears it for every instance.
 */
using UnityEngine;

	[System.Serializable]
	public class chapter2checkcollision : MonoBehaviour {
	
		[System.NonSerialized]
		public static int collied;
	
	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  OnTriggerEnter ( Collider other2  ){
	collied=1;
	}
	
	public virtual void  OnTriggerStay ( Collider other  ){
	collied=1;
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
	collied=0;
	}
}
