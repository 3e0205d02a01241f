using UnityEngine;

/// <summary>
/// Drives one ghost of a group. TT, from 0 to 3, picks its audio offset, its pitch, the side it
/// approaches from and which one of every four frames it steers on.
/// </summary>
public class chapter2followplayer : MonoBehaviour {
	//publics
	
	public Transform leader,headcamera,torch;//the player
	public Transform follower;//this ghout object idlive2
	public ParticleEmitter someParticleEmitter;//inlight dust
	
	public GameObject ghostA;
	public GameObject ghostB;
	public GameObject ghostC;
	public GameObject loader;//to dethroy the ghost
	
	public Vector3 leadoff;
	
	public AudioSource audio1;//declare to be used in object for melodic sound
	////////////////////changing variables
	public Vector3 leaderV;
	public int oncesafe;//to trigger torch on once for 1 minute
	
	public int ghostrise;//set this to make the ghost come up 50 units each time
	public float speed = 1;//increase for faster ghosts
	public float angle;
	public int radius;
	public float dd,dist;
	
	public Vector3 FPosition;
	public float playerdiff;
	public int a,go,timer;
	public float x,y,z,sx,sy,sz;
	public int inlight;
	public int inlightdelay;
	public static int dead;
	public int deadtimer;
	
	public int TT;
	public string audioname;
	public int start;//new to start audio looping
	public AudioClip clip;
	public int die;
	public int chase;
	void Start()
	{
		deadtimer = 0;
		dead = 0;//this is the global dead for all ghosts to hear when they can stop killing the player
		ghostrise = 0;//reset the rise to nothing
		inlightdelay = 100;
		sx = transform.position.x;
		sy = transform.position.y;
		sz = transform.position.z;
		
		SafeHaven.safe = 0;//temp for speed tests
	}
	void OnTriggerEnter (Collider other2) {
	
		if(other2.name == "lightT" || other2.name == "lighttest"){inlight = 1;someParticleEmitter.emit = true;}
		if(other2.tag == "MyPlayer"){inlight = 0;}
		
	}
	void OnTriggerStay (Collider other) 
	{
		if(other.name == "lightT" || other.name == "lighttest"){inlight = 1;someParticleEmitter.emit = true;}
		if(other.tag == "MyPlayer"){inlight = 0;}
	}
	void OnTriggerExit (Collider other)//this will be the timeout sequence for ghost
	{
		inlightdelay = 0;
		someParticleEmitter.emit = false;
	}
	
	void Update () 
	{
		//////////increase speed of ghost as player approaches back to the light
		//set a begin position for each ghost
		leaderV = leader.position;
		
		////only chase the player if they aren't at the head of the path heading towards the lighthouse
		if(!(leaderV.z <= 430 && leaderV.y >= 88))
		{
			// Outside the lighthouse path the ghost does not chase. The light flag is forced on
			// once, and it clears when inlightdelay climbs from 60 to 100, which is 40 frames.
			if(oncesafe == 0){inlightdelay = 60;inlight = 1;oncesafe = 1;}//turned on initial torch for 1 minute each time player starts at hightest stile
			chase = 0;
		}
		else
		{
		oncesafe = 0;chase = 1;
		}
		
		// The target keeps the ghost's own x and z but sits 0.85 above the player's height.
		Vector3 Hpos = new Vector3(this.rigidbody.position.x,leaderV.y + 0.85f,this.rigidbody.position.z);
		
		if(start == 0){
		///audio
		AudioListener.volume = 1;
		// The looping audio source is created only once, on the first Update.
		audio1 = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		if(MenuQuality.qualitylow == 0)audioname = "skel";else audioname = "skelsmall";
		audio1.clip = Resources.Load(audioname) as AudioClip;
		start = 1;
		audio1.rolloffMode = AudioRolloffMode.Linear;
		audio1.minDistance = 10;
		audio1.maxDistance = 33;
		audio1.loop = true;
		audio1.bypassEffects = true;
		audio1.dopplerLevel = 0;

		// Shifts playback by 10000 samples per TT so the ghosts sound out of phase. This acts on
		// the default audio component, not on audio1.
		audio.timeSamples = audio.timeSamples+10000*TT;//add a separator between the ghosts audio tracks so they differ
		if(TT == 1){audio1.pitch = 0.8f;}
		if(TT == 2){audio1.pitch = 0.85f;}
		if(TT == 3){audio1.pitch = 0.9f;}
		audio1.Play();}
		
		
		go = 1;
		if(go == 1)
		{
		
		FPosition = follower.transform.position;
		
		timer = timer+1;
		// timer cycles from 0 to 3, so each ghost steers only on the frame where timer equals its
		// TT.
		if(timer == 4){timer = 0;}//back to the first script FX
		
		SafeHaven.safe = 0;
		deerfollow.deercount = 4;
		speed = 4 + deerfollow.deercount;
		playerdiff = Vector3.Distance(leaderV, FPosition);//this gives the distance from the target and the player
		// Within 10 units and not in the car, the pulse rises 0.006 per frame and the speed
		// becomes 10.
		if(!(playerdiff > 10) && PlayerCar_Script.caron == 0){chapter2pulse.pulse = chapter2pulse.pulse+0.006f;speed = 10;}
		
		// Once die starts counting, the sound stops at 10, the source is destroyed at 20 and the
		// ghost object at 80 frames.
		if(die > 0){die++;}
		
		if(die == 10 && audio1 != null){audio1.Stop();}
		if(die == 20){clip = null;DestroyImmediate(audio1,true);}
		
		if(die == 80){
		
		Resources.UnloadUnusedAssets ();
		Object.Destroy(this.gameObject);
		}
		
		// After 100 frames without trigger contact the light flag clears. If the fire is lit, the
		// ghost then begins dying.
		if(inlightdelay == 100)
		{
			inlight = 0;
			if(chapter2checkscript.firelit == 1){die = 1;}//if light restart ghost
		}
		inlightdelay = inlightdelay+1;
		
		/////////
		if((SafeHaven.safe == 0 || inlight == 1) )
		{
			if(timer == TT)
			{
			if(TT == 0)
			{
			// Each TT aims half the player distance off to a different side, which spreads the
			// group. At 20 units away, TT 0 aims 10 units toward +x.
			leadoff = new Vector3(leader.position.x+(playerdiff/2),leader.position.y + 0.85f,leader.position.z);
			follower.LookAt(leadoff);
			}
			if(TT == 1)
			{
			leadoff = new Vector3(leader.position.x-(playerdiff/2),leader.position.y + 0.85f,leader.position.z);
			follower.LookAt(leadoff);
			}
			if(TT == 2)
			{
			leadoff = new Vector3(leader.position.x,leader.position.y + 0.85f,leader.position.z+(playerdiff/2));
			follower.LookAt(leadoff);
			}
			if(TT == 3)
			{
			leadoff = new Vector3(leader.position.x,leader.position.y + 0.85f,leader.position.z-(playerdiff/2));
			follower.LookAt(leadoff);
			}
			// The step grows with distance. At 20 units with speed 8 it is (8 + 52) * 0.05 + 0.5 =
			// 3.5 units per second.
			if(PlayerCar_Script.caron == 0 && dead == 0 && menuphonescript.menu == 1 && chase == 1){follower.rigidbody.MovePosition(Hpos + ((speed + (playerdiff*2.6f)) * 0.05f+0.5f) * this.transform.TransformDirection(Vector3.forward) * Time.deltaTime);}
			
			a = 1;
			}
			
		}
		else
		{
			
			if(!(playerdiff <= 10)){
			if(dead == 0 && menuphonescript.menu == 1 && chase == 1){follower.rigidbody.MovePosition(Hpos + ((speed + (playerdiff*2.6f)) * 0.05f+0.5f) * this.transform.TransformDirection(Vector3.forward) * Time.deltaTime);}
			
			a = 1;
			
			}
			
		}
		if(inlight == 1)//light chase_stop
		{
			// In light the pitch climbs 0.51 per frame until it passes 1.3. Out of light it falls
			// by the same amount until it is below 1.2.
			if(die == 0 && !(audio1.pitch > 1.3f) && audio1 != null){audio1.pitch = audio1.pitch+(0.005f*102);}
			if(timer == TT)//chasing_off
			{
				follower.LookAt(leader);
				// In light the ghost backs away from the player at 64 units per second.
				if(dead == 0 && menuphonescript.menu == 1){follower.rigidbody.MovePosition(Hpos + -64 * this.transform.TransformDirection(Vector3.forward) * Time.deltaTime);}
			}
		}
		else
		{
			if(die == 0 && !(audio1.pitch < 1.2f) && audio1 != null){audio1.pitch = audio1.pitch-(0.005f*102);}
		}
		
		}
	}
}
