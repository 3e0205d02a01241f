/*
 * Drives one axe-wielding zombie that chases and strikes the player, with a periodic lightning
 * event and a death sequence. Start caches the camera effects and player motor; Update branches on
 * dead, on CharacterMotor.outside and PlayerCar_Script.caron, and on distance to the player.
 * Zombiehit and Zombiestike set animation state and the counters Update reads, while Zombiedie
 * sets dead so Update only runs cleanup. Hitting the collider named Box095 while
 * PlayerCar_Script.speed exceeds 10 also kills it.
 */
using UnityEngine;

[System.Serializable]
public class undead : MonoBehaviour {

  public GameObject mainplayer; //player
  public GameObject maincam;

  public Transform lightning;

  public string string1;

  public GameObject sheild;
    public GameObject leftHand;
    public GameObject rightHand;
    public GameObject Axe;
    public AudioSource hitsound;
   public AudioSource constant;

  public float offset;
	public float forceset;
	public float force;
	public float currentSpeed;

	public int hit;

	public float actiondelay;

	public CharacterMotor charMotor;
	public MotionBlur camblur;
	public MotionBlur cambloom;

	public GameObject zombie;

	public float volimit;

	public float strikecount;

	public float switcher;
	public float switcherV;
	public int awake;
	public float playerdist;
	public int damage;
	public int dead;
	public int Attacktype;
	public int currenttime;
    public Transform aplayerbox;
    public int eventTick;

  public GreenNightVision chromatic;


  // Use this for initialization
  public virtual void Start() {
  		string1 = "Walk_Axe";

  	sheild.SetActive(true);
  	zombie.animation.Stop();
  	camblur= maincam.GetComponent("MotionBlur") as MotionBlur;
  	charMotor =  (CharacterMotor) mainplayer.GetComponent(typeof( CharacterMotor));
  	actiondelay=40;

    chromatic =  (GreenNightVision) maincam.camera.GetComponent(typeof(GreenNightVision));
  }

  public virtual void OnCollisionEnter(Collision collision) //On Car Collision
	{
	    if (collision.collider.name == "Box095")
	    {
	        if (PlayerCar_Script.speed > 10) {
	  		Zombiedie();
	  		}
	    }
    }

  // Update is called once per frame
  public virtual void Update()
  {
  	if(dead==0 && PlayerCar_Script.caron==0){
    // While alive with the car off, eventTick counts up and wraps back to 1 after 701; at 590 the
    // lightning spawns and the GreenNightVision effect turns on, and at 630 it turns off.
    if(eventTick==590) {
                    chromatic.enabled = true;

      Transform newExplosion = null;
  newExplosion = (Transform) Object.Instantiate(lightning, this.transform.position, this.transform.rotation);
                    }
                    if(eventTick==630) {
                    chromatic.enabled = false;
                    }
      // At tick 600, if strikecount is 0, the zombie is moved 10 units above aplayerbox, and from
      // 601 to 701 a downward force of 90 pulls it back.
      if(eventTick==600 && strikecount==0){this.transform.position = new Vector3(aplayerbox.transform.position.x, aplayerbox.transform.position.y+10, aplayerbox.transform.position.z);
                    }
      if(eventTick>600){
        if(this.rigidbody) {
        this.rigidbody.AddForce(0,-90,0);
        }
        }

                    if(eventTick>700) { eventTick=0;
                    }
                    eventTick++;
  	}

  if(dead==0){
  if(CharacterMotor.outside==0 || PlayerCar_Script.caron==1){
  	// Looking at the player's position at height 0, then clearing the rotation's x and z
  	// components, keeps the turn around the vertical axis.
  	zombie.transform.LookAt(new Vector3(mainplayer.transform.position.x,0,mainplayer.transform.position.z));

  	Quaternion rotation = zombie.transform.rotation;
  	rotation.z = 0;
  	zombie.transform.rotation = rotation;
  	rotation = zombie.transform.rotation;
  	rotation.x = 0;
  	zombie.transform.rotation = rotation;
  	// While hit is above 0 the zombie is staggered: walk and strike animations fade out and drag
  	// 99 holds it until hit passes 35.
  	if(hit>0)
  	{
		zombie.animation.Blend(string1,0,0.3f);
		zombie.animation.Blend("Attack_2",0,0.3f);
		hit++;
		(transform.rigidbody).drag=99;

		if(hit>35){hit=0;}

	}

	else {
  		 zombie.animation.Blend(string1,0,0.3f);
  		if(!(zombie.animation[string1].weight >= 0.01f)){
  			zombie.animation.Stop(string1);
  	}

		zombie.animation.Blend("Attack_1",0.1f,0.3f);
		zombie.animation["Attack_1"].speed=0.3f;
		zombie.animation.Blend("Attack_Stance",0.5f,0.3f);

	}

		// The blur set by a strike fades by 0.02 per frame and is switched off below 0.03.
		camblur.blurAmount= camblur.blurAmount-0.02f;
			if(camblur.blurAmount < 0.03f ){
				camblur.enabled=false;
		}

		zombie.animation.Blend("Attack_2",0,0.3f);

		if(!(zombie.animation["Attack_2"].weight >= 0.01f)){
  			zombie.animation.Stop("Attack_2");
  		}

		}

 else{

 						playerdist = Vector3.Distance(mainplayer.transform.position, transform.position);
	 						// && binds tighter than ||, so this is true either when the player is
	 						// within 60 units, awake is 1 and outside is 1, or whenever outside is
	 						// 2.
	 						if(!(playerdist >= 60) && awake==1 && CharacterMotor.outside==1 || CharacterMotor.outside==2)
	 						{
 									hitsound.enabled = true;
 									zombie.transform.LookAt (new Vector3(mainplayer.transform.position.x,0,mainplayer.transform.position.z));
 									Quaternion rotation = zombie.transform.rotation;
 									rotation.z = 0;
 									zombie.transform.rotation = rotation;
 									rotation = zombie.transform.rotation;
 									rotation.x = 0;
 									zombie.transform.rotation = rotation;


  				zombie.animation.Blend("Attack_Stance",0,0.3f);
  				if(!(zombie.animation["Attack_Stance"].weight >= 0.01f)){
  					zombie.animation.Stop("Attack_1");
  					zombie.animation.Stop("Attack_Stance");}

  		if(hit>0)
  	{
		zombie.animation.Blend("Walk_Axe",0,0.3f);
		zombie.animation.Blend("Attack_2",0,0.3f);
		hit++;
		(transform.rigidbody).drag=100;

		if(hit>25){hit=0;{string1="Walk_Axe";}
		}

	}

  		else if(playerdist > 6 && playerdist < 50){

  		(transform.rigidbody).drag=5;
  		camblur.blurAmount= camblur.blurAmount-0.02f;
			if(camblur.blurAmount < 0.03f ){
				camblur.enabled=false;
			}

		zombie.animation.Blend("Walk_Axe",1,0.3f);
		zombie.animation.Blend("Attack_2",0,0.3f);
		strikecount=0;
		if(!((zombie.animation["Attack_2"]).weight >= 0.01f)){
  			zombie.animation.Stop("Attack_2");
  			}

		// Chasing between 6 and 50 units, the walk animation speed follows body speed and a push
		// toward the player is added only below volimit; with Run_Axe, 10 units per second gives
		// 10*0.19+0.4 = 2.3, the cap is 12.7 and the force 23.7, otherwise the cap is 2.2 and the
		// force 13.2.
		currentSpeed= this.rigidbody.velocity.magnitude;

		if(string1=="Run_Axe"){

		zombie.animation["Walk_Axe"].speed = currentSpeed*(.19f) + (.4f);
		volimit = 12.7f;
	} else{
		(transform.rigidbody).drag=.5f;
		zombie.animation["Walk_Axe"].speed = currentSpeed*(.45f) + (.48f);
		volimit = 2.2f;
		}

			if(currentSpeed < volimit){
	Vector3 dir = (mainplayer.transform.position - transform.position).normalized;
		transform.rigidbody.AddForce(dir * (11f + volimit));
	}
  			} else if(playerdist < 6 && chapter2pulse.dead==0){
  			// Within 6 units, strikecount grows by 55 per second, so a blow lands after about 0.67
  			// seconds (37/55); exactly 6 units matches neither branch.
  			strikecount+=55*(Time.deltaTime);
  			zombie.animation.Blend("Walk_Axe",0,0.3f);
  			zombie.animation.Blend("Attack_2",1,0.3f);
  			zombie.animation["Attack_2"].speed = 2;
		currenttime = (int) zombie.animation["Attack_2"].length;
  			if(strikecount>37){
			hitsound.enabled=true;
  		hitsound.Play();
  		// The velocity points from the zombie to the player, knocking the player away at 44; the
  		// blow also raises chapter2pulse.pulse and restarts the blur at 0.9.
  		Vector3 dir2 = (mainplayer.transform.position - transform.position).normalized;
		charMotor.SetVelocity(dir2*(44));
  	chapter2pulse.pulse += 1.5f;


  		strikecount=0;
  		camblur.blurAmount=0.9f;
  		camblur.enabled=true;
  		string1="Walk_Axe";
  		if(!(MobileBloom.agonyTint>= 0.1f)) {
		    MobileBloom.agonyTint = 1;
		    }
}

  			}

  }
  else if(awake==0) {
  	// While not awake, switcher gains a random 0 to 1 per frame and, past 400, picks a new random
  	// switcherV up to 300 and restarts.
  	switcher+=Random.value*(1);
  	if(switcher>400)
  	{switcherV = Random.value *300;
  	switcher = 0;
  	}
  }
}}

   else{

   		// Cleanup waits for the death animation to stop, then lowers the constant sound by 0.05
   		// per frame and removes the physics body, collider, hands and axe.
   		if(!(zombie.animation.isPlaying)){
             constant.volume=	constant.volume -	0.05f;
             hitsound.Stop();
             hitsound.enabled=false;
	Object.Destroy(this.rigidbody);
	Object.Destroy(this.collider);
	Object.Destroy(leftHand.gameObject);
	Object.Destroy(rightHand.gameObject);
	Object.Destroy(Axe.gameObject);
			sheild.SetActive(false);
		}
}
  }

  public virtual void Zombiehit() {
  	zombie.animation.Blend("Hit",1,0.3f);
  	(transform.rigidbody).drag=100;

  	zombie.animation.wrapMode=WrapMode.Once;
  	hit=1;
  // Damage only counts when z is above 466 and x lies strictly between 926 and 957; the fifth
  // counted hit makes damage 5 and kills.
  if(!(transform.position.z <= 466))  {
  	if(!(transform.position.x <= 926))	{
    	if(!(transform.position.x >= 957)) {
  	damage++;
  }}}
  	actiondelay=30;
  strikecount=0;
  if(damage>4){
  Zombiedie();
  }
  }

   public virtual void Zombiestike() {
   	actiondelay = 80;

  		zombie.animation.Blend("Attack_2",1,0.3f);
  		(transform.rigidbody).drag=9;

  		zombie.animation.wrapMode=WrapMode.Once;

}

   public virtual void Zombiedie() {
   	chapter2checkscript.zombiekill = 1;
   	actiondelay = 60;

  	zombie.animation.CrossFade("Hit2Death");

  	zombie.animation.wrapMode=WrapMode.Once;

  	dead=1;
  }
}
