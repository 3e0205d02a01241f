/*
 * Runs the opening boat sequence. While the player is pinned to boatlock, the dock animation
 * speeds up and a transmission text scrolls upward, showing text, hiding it and starting audio at
 * set heights. Once chapter2checkscript.starttextgo is 1 and animationstart has stopped, it hands
 * control back, moves the player to a fixed spot and destroys camstart and itself. A nonzero
 * static start skips to stopping the water sound and destroying camstart and this component.
 */
using UnityEngine;

	[System.Serializable]
	public class chapter2boatlock : MonoBehaviour {
	
		public GameObject aplayer;
    public Vector3 aplayerstart;
	
	public Transform boatlock;
	
		public int once;
		public Animation animationstart;
		public TextMesh starttext;
	
		public TextMesh starttext1;
	
		public TextMesh starttext2;
		public TextMesh starttext3;
		public TextMesh starttext4;
	
	public GameObject camstart;
	
	/// <summary>
	/// Shared across instances; any nonzero value makes the next FixedUpdate end the sequence.
	/// </summary>
	[System.NonSerialized]
	public static int start;

	public float q;
	
	public AnimationState state;
	
	public CharacterMotor cm;
	
	public CharacterController cc;
	
	public AudioSource intro;
	public AudioSource water;
	
	/// <summary>
	/// Caches the player's motor, controller and start position, and starts the dock animation at a
	/// crawl for FixedUpdate to accelerate.
	/// </summary>
	public virtual void  Start (){
		once=0;
		cm = aplayer.gameObject.GetComponent(typeof(CharacterMotor)) as CharacterMotor;
		cc = aplayer.gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
		aplayerstart=aplayer.gameObject.transform.position;
		
		animation.wrapMode = WrapMode.Once;
		animation["boatdock"].speed = 0.01f;	
		
		animationstart.Play();
	
	starttext.text =  	"\n\n\n\n\n"+						
		"Incoming Transmission\n\n"+
		"Hello dear friend, I'm glad it was you they"+
		"\nsent. This Lake is no normal haunting."+
		"\nWhatever is here it has killed six people,"+
		"\nnot that the police records show that."+
		"\nThe offical explanation is that a number"+
		"\nof people have killed themselves. We of"+
		"\ncourse know better."+
		"\n\nThe energy around this place centers"+
		"\naround a spirit of a young girl. Many have"+
		"\nseen her including me."+
		"\n\nI hope you have brought your tracer"+
		"\nrounds as I had asked, the light seems to"+
		"\nscare off the darker forces."+	
		"\n\nI'm in the old army camp at the top of the"+
		"\nvally. Join me there and I will explain all."+	
		"\n\nI left my car by the site office. You may"+
		"\nas well take the time to look around"+
		"\nin the other fishing lodges. I have left"+
		"\nsome notes about the incidents that"+
		"\nhave occured."+	
		"\n\n"+
		"\nYour friend"+
		"\nJames Everett";
	
	
	}
	
	/// <summary>
	/// These flags are forced on every physics step while the component exists, so other scripts
	/// see the player as outside and bobbing until it is destroyed.
	/// </summary>
	public virtual void  FixedUpdate (){
		CharacterMotor.outside=1;
		chapter2headbob.bob=1;
		
		q = starttext.transform.position.y;
		
		if (chapter2checkscript.starttextgo == 1) {
			
			// Adds 0.01 per step from 0.01, so about 49 steps bring the speed to 0.5, where it
			// stays.
			if (animation["boatdock"].speed < 0.5f) {
				animation["boatdock"].speed = animation["boatdock"].speed + 0.01f;	
			}
			
			if(starttext.transform.position.y < 4.15f) {			
				if (!water.isPlaying) {
					water.Play();
				}	
				starttext.renderer.enabled=true;			
				starttext1.renderer.enabled=true;			
				starttext2.renderer.enabled=true;			
				starttext3.renderer.enabled=true;			
				starttext4.renderer.enabled=true;			
				
			}
			if(starttext.transform.position.y > 5.5f) {					
				starttext1.renderer.enabled=false;			
				starttext2.renderer.enabled=false;			
				starttext3.renderer.enabled=false;			
				starttext4.renderer.enabled=false;	
			}		
			
			if(starttext.transform.position.y > 6.2f) {	
				if(starttext.transform.position.y < 7 && !intro.isPlaying) {
					intro.Play();	
				}
			}
			
			// The text rises 0.42 units per second, so climbing from 4.15 to 5.5, where the extra
			// texts hide, takes about 3.2 seconds.
			Vector3 starttextv = starttext.transform.position;
			starttextv.y += 0.42f*Time.deltaTime;
			starttext.transform.position = starttextv;

			
		} else {
				// Until the start signal, the player is kept kinematic with the motor off and is
				// snapped onto boatlock each step.
				if (start == 0) {
				cm.enabled=false;
				aplayer.rigidbody.isKinematic=true;
				aplayer.rigidbody.transform.position=boatlock.transform.position;	
			}
		}
			
		if (start == 0) {
			if (chapter2checkscript.starttextgo == 1) {
			
				if (animationstart.isPlaying == true) {
					chapter2headbob.bob=1;
					chapter2start.startmenulive=1;
					aplayer.rigidbody.transform.position=boatlock.transform.position;		
					
				} else {
					if (once == 0) {
			
						chapter2headbob.bob=0;
						cm.enabled=true;
						aplayer.rigidbody.isKinematic=false;
						chapter2start.startmenulive=0;
						// The fade-in is requested by message, so the main camera needs a fadeIn
						// method or SendMessage reports an error.
						Camera.main.SendMessage("fadeIn");
						aplayer.transform.position = new Vector3(1042.139f, 5, -20.83424f);
			
						once=1;
						water.Stop();
						UnityEngine.Object.Destroy(camstart);
						UnityEngine.Object.Destroy(this);
					}
				}
			}
		} else {
			water.Stop();
			chapter2headbob.bob=0;
			UnityEngine.Object.Destroy(camstart);
			UnityEngine.Object.Destroy(this);
		}
	}
}
