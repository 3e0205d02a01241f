using UnityEngine;

/// <summary>
/// Ghost girl who vanishes and reappears near the player. c counts frames since she last moved.
/// Below 20 she shrinks, at 20 she is placed, and above 20 she grows back to scale 1.
/// </summary>
public class chapter2girlrandom : MonoBehaviour {
	
	public LayerMask myLayerMask;
	public ParticleEmitter someParticleEmitter;
	public Transform girlsmoke;
	public Transform girldrop;
	public Transform girlfront;
	public int girlfronttimer;
	public Transform myplayer,tempplace;
	public AudioSource audio1,audio2;//declare to be used in object for melodic sound

	public float distanceToGround;
	public int t = 0;
	public int p=0;
	public int c=0;
	public int v = 0;
	public float dd;
	public int Aoff;
	public float speed;
	public float hitdelay;//put flag down to delay the girl moving after being shot to a stop on subsequent shots
	public static int scared;
	public static int girlgunhit;
	public int scaretrig;//toggle that makes girl chase forever, when hit she retreats and moves to new hiding location
	
	void OnBecameVisible() {Aoff = 0;}
	void OnBecameInvisible() {Aoff = 1;}
	
	void OnTriggerEnter (Collider other2) {
	
    	if((other2.collider).name == "lighttest")
   	{
	    Vector3 position = this.transform.position;
	    position.x = 0;
	    this.transform.position = position;

	    t = 0;
	    
	    
   	}
	}
	void OnTriggerStay (Collider other) {
      
    }
	void OnTriggerExit (Collider other) {
     
    }
	void Start () {
		
		someParticleEmitter.emit = false;
		v = 0;
		Aoff = 1;
		
	}
	
	void Update() {
		
		// scared is a one-shot request that is turned into the girlgunhit frame count and
		// scaretrig.
		if(scared == 1)
		{
		girlgunhit = 1;
		scared = 0;
		scaretrig = 1;
		}
		if(chapter2checkscript.end==0)
		{
		if(girlgunhit > 0)
		{
		p=0;hitdelay = 500;c = 0;
		// After 20 frames she is sent to x 0 and c is set to 22 so she grows back. scaretrig
		// clears the count only once.
		girlgunhit = girlgunhit+1;//give a 10 cycle delay so the game pauses to look receptive for dramatic film effect
		if(girlgunhit > 20)//go
		{
			if(Aoff == 0 && MenuQuality.qualitylow == 0){Instantiate(girlsmoke, new Vector3(this.transform.position.x,this.transform.position.y-1,this.transform.position.z), Quaternion.identity);}//play the smoky blast source on game object master
	    Vector3 position = this.transform.position;
	    position.x = 0;
	    this.transform.position = position;

	    t = 0;
			
			c = 22;
			if(scaretrig == 1){girlgunhit = 0;scaretrig = 0;}
		}
		}
		touch.spellbook = 1;//morph back, allow touching to make things disappear
		SafeHaven.safe = 0;//deactivate the safe haven null zone
		
		
		// From c 21 on, tempplace is moved to a random spot up to 25 units from the player on x
		// and z, 1 unit above the player.
		if(c >= 21){tempplace.rigidbody.position = new Vector3(myplayer.position.x+((Random.value-0.5f)*50),myplayer.position.y+1,myplayer.position.z+((Random.value-0.5f)*50));}
		if(c > 20){if(!(this.transform.localScale.x >= 1)){this.transform.localScale = this.transform.localScale + new Vector3(0.25f,0.25f,0.25f);}}
		if(c < 20){if(!(this.transform.localScale.x < 0.01)){this.transform.localScale = this.transform.localScale - new Vector3(0.25f,0.25f,0.25f);}}
		
		
		//morphback
		if(SafeHaven.safe == 0 && touch.score <= 19 && touch.spellbook == 1)
		{
		t=t+1;
		// v is the number of frames between reappearances: 250 minus 24 per objective level plus
		// hitdelay. For example, indi 3 with hitdelay 10 gives 188.
		if(t >= v)
		{
		if(Aoff == 0 && MenuQuality.qualitylow == 0){Instantiate(girlsmoke, this.transform.position, Quaternion.identity);}//play the smoky blast source on game object master
		
		p = 0;
		dd = Vector3.Distance(tempplace.position,this.transform.position);
		// She is not relocated when within 5 units of tempplace, or while the collision flag is
		// set.
		if(!(Vector3.Distance(tempplace.position,this.transform.position) < 5) && chapter2checkcollision.collied == 0){//do not appear right beside the player as the player is walked to the cabin room
		c = 0;
		p = 0;
		deerfollow.inlightdelay = 100;
		
		
	    t=0;v = v - 10;
		}
		}
		
		if(c == 20)
		{
		RaycastHit hit = new RaycastHit();
		if(chapter2checkscript.stalker ==1)
		{
			if(girlgunhit > 0){transform.rigidbody.position = new Vector3(0,-99,0);}//when gun shot at the ghost player makes it chase
			else
			{
				
				// Every sixth placement uses girlfront. A ray is cast 50 units down and she is set
				// 4.5 units above the hit point. If the ray hits nothing, her position is left as
				// it was.
				if(girlfronttimer > 5)
	{
		if(Physics.Raycast(girlfront.transform.position,-Vector3.up, out hit,50,myLayerMask.value))
		{
    		distanceToGround = hit.distance;
    		transform.rigidbody.position = new Vector3(girlfront.position.x,girlfront.position.y-hit.distance+4.5f,girlfront.position.z);
			girldrop.position = new Vector3(girlfront.position.x,girlfront.position.y-hit.distance+4.5f,girlfront.position.z);
		}
		
	girlfronttimer = 0;}else{
		if(Physics.Raycast(tempplace.transform.position,-Vector3.up, out hit,50,myLayerMask.value))
		{
    		distanceToGround = hit.distance;
    		transform.rigidbody.position = new Vector3(tempplace.position.x,tempplace.position.y-hit.distance+4.5f,tempplace.position.z);
			girldrop.position = new Vector3(tempplace.position.x,tempplace.position.y-hit.distance+4.5f,tempplace.position.z);
		}
		
	girlfronttimer = girlfronttimer+1;}
				// Volume falls with the square of the distance: 0.88 at 10 units and 0.08 at 30
				// units.
				audio2.volume = 0.98f - Mathf.Pow((Vector3.Distance(this.transform.position,myplayer.position)),2)*0.001f;
				p = 0;
				if(Aoff == 0 && MenuQuality.qualitylow == 0){Instantiate(girlsmoke, new Vector3(this.transform.position.x,this.transform.position.y-1,this.transform.position.z), Quaternion.identity);}//play the smoky blast source on game object master
			}
		}
		
		
		
		}
		}
		}//end of the if screen has been cleared only operates if the player hasnt cleared the level
		
		if(p == 60){someParticleEmitter.emit = false;}
		p = p+1;
		c = c+1;
		v = (int)(250 - (chapter2checkscript.indi*24) + hitdelay);
		// After a hit sets it to 500, hitdelay drops by 1 per frame down to 10.
		if(!(hitdelay <= 10))hitdelay = hitdelay-1;
		
		if(girlgunhit > 100){girlgunhit = 0;}//reset after killing girl and everything
		
	}
}
