/*
 * Switches audio1 and this component off after 1600 Updates out of view; becoming visible again
 * re-enables both and restarts the count.
 */
using UnityEngine;

	[System.Serializable]
	public class chapter2audioswitchoff : MonoBehaviour {
	
	public AudioSource audio1;
	
	public int AT;
	public int Aoff;
	
	public virtual void  OnBecameVisible (){		
		enabled=true;
		audio1.enabled=true;
		Aoff=0;
		AT=0;
	}
	
	public virtual void  OnBecameInvisible (){
	    	Aoff=1;
	}
	
	public virtual void  Start (){
				Aoff=0;
	}
	
	public virtual void  Update (){
		if(Aoff == 1) {
			AT+=1;
			if(AT==1600) {
				audio1.enabled=false;
				AT=0;
				Aoff=0;
				enabled=false;
			}
		}
	}
}
