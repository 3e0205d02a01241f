using UnityEngine;

	[System.Serializable]
	public class chapter2audioloadswitchoff : MonoBehaviour {
	
	public AudioClip clip;
	
	public AudioSource soundcue;
	
	public AudioSource audio1;
	
	public int AT;
	public int Aoff;
	public int start;
	public string audioname;
	
	public float pitch;
	
	/// <summary>
	/// This is the only place that turns the component back on after Start turns it off. Clearing
	/// AT restarts the shutdown countdown; a source that the countdown stopped plays again, and one
	/// it removed is made again.
	/// </summary>
	public virtual void  OnBecameVisible (){		
		enabled=true;
				if(AT>=1510) start=0; else if(AT>=1500) soundcue.Play();
				Aoff=0;
				AT=0;
	}
	
	public virtual void  OnBecameInvisible (){
	    	Aoff=1;
	}
	
	public virtual void  Start (){
				enabled=false;
				Aoff=1;
	}
	
	/// <summary>
	/// The looping source is created on the first Update after the component is enabled, and
	/// created again after each teardown resets start to 0.
	/// </summary>
	public virtual void  Update (){
		if(start==0) {
			soundcue = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
			soundcue.clip= Resources.Load(audioname) as AudioClip;
			start=1;
			
			soundcue.rolloffMode=AudioRolloffMode.Linear;
			soundcue.minDistance=10;
			soundcue.maxDistance=33;
			soundcue.loop=true;
			
			soundcue.pitch = pitch;
			
			if (soundcue!=null) {
				soundcue.Play();
			}
		}
		
		// Frames counted while unseen: stop at 1500, destroy the source at 1510, unload assets at
		// 1550, and reset and go dormant at 1600.
		if(Aoff == 1) {
			AT+=1;
			if(AT==1500) {
				if (soundcue!=null) {
					soundcue.Stop();
				}
			} else
			if(AT==1510) {
				clip = null;
				DestroyImmediate(soundcue, true);
			} else
			if(AT==1550) {
				Resources.UnloadUnusedAssets();
			} else
			if(AT==1600) {
				start=0;
				AT=0;
				Aoff=0;
				enabled=false;
			}
		}
		
		// At 0.005 per frame, going from silent to full takes about 200 frames. The volume fades
		// in while indoors and out while outside.
		if(CharacterMotor.outside == 0) {
			if (soundcue!=null && soundcue.volume < 0.99f) {
					soundcue.volume+=0.005f;
				}
		} else {
			if (soundcue!=null && soundcue.volume > 0.01f) {
					soundcue.volume-=0.005f;
				}
		}
	}
}
