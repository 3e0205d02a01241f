/*
 * Drives a WheelCollider car under Unity physics, switching between a parked state (caron 0) and a
 * driving state (caron 1) on each fixed step. While parked, it softens the suspension, holds the
 * wheels with light brake torque and fades the engine audio. While driving, the number of touches
 * and which fifth of the screen they fall in set the motor torque and steering. On the first fixed
 * step that has caron at 1 and carhud inactive, it swaps cameras, the HUD, the on-foot objects and
 * shared statics, and saves chapter2checkscript.stalker in scarestore. The river trigger and the
 * top-right touch zone reverse those swaps and place the player at plink.
 */
using System;
using UnityEngine;

public class PlayerCar_Script : MonoBehaviour
{
	//union sound
	public int soundtime;
	public AudioSource soundbit;
	public AudioClip clip;
	public float dd;
	
	//skid vars start
	public GameObject rivertigger;
	public Transform mirrortest;
	public Vector3 mass;
	
	public GameObject maincam;
	public GameObject carcam;
	public GameObject alplayer;
	public GameObject head;
	public GameObject display;
	public GameObject text;
	public Transform masscube;
	public Transform frontbump;
	public Transform backbump;
	/// <summary>
	/// Height of the front bumper minus the back bumper, refreshed every fixed step. At 4 or more,
	/// the forward zone applies no torque, so the car cannot be driven up a slope that steep.
	/// </summary>
	public float tilt;
	
	public GameObject arms;
	public GameObject carhud;
    public GameObject cone1;
    public GameObject cone2;
	
	public Transform plink;
	public Transform aplayer;
	public Transform aplayercamera;
	public Transform aplayertorch;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public ParticleEmitter w1ParticleEmitter;
	public ParticleEmitter w2ParticleEmitter;
	public ParticleEmitter w3ParticleEmitter;
	public ParticleEmitter w4ParticleEmitter;
	/// <summary>
	/// Holds chapter2checkscript.stalker while driving; the value is written back on every exit
	/// path.
	/// </summary>
	public int scarestore;
	public  Rigidbody car;
	/// <summary>
	/// Static, so every instance shares it; it is written only inside the driving branch.
	/// </summary>
	[NonSerializedAttribute] public static float speed;
	public Vector3 localVel;
	public float[] GearRatio;
	public int CurrentGear ;
	/// <summary>
	/// Static driving flag. This class only ever sets it to 0; the driving branch runs on any fixed
	/// step where it is 1.
	/// </summary>
	[NonSerializedAttribute] public static int caron;
	public float EngineTorque = 230.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	/// <summary>
	/// Mean of the two front wheel rpms times the current gear ratio. Example: 100 and 120 rpm with
	/// ratio 4 gives 110 × 4 = 440.
	/// </summary>
	private float EngineRPM;
	/// <summary>
	/// Counts parked fixed steps and is reset to 0 on entering the car. Below 2 the soft springs
	/// are reapplied, below 100 the braking and audio fade run, and after that the parked branch
	/// does nothing.
	/// </summary>
	public int turnoff;
	/// <summary>
	/// Counts fixed steps while Aoff is 1; reaching 600 disables the script.
	/// </summary>
	public int AT;
	public int Aoff;
	public GameObject pauseD;
	
	void OnBecameVisible() 
	{
		enabled = true;
		Aoff = 0;
	}
	
	void OnBecameInvisible() 
	{
		if (caron==0){
			Aoff = 1;
		}
	}
   // called zero 
	void Awake()
	{
		
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		// Reacts only to a collider whose name is exactly "rivertrig".
		if (other.collider.name == "rivertrig")
		{
		
			// The crash sound plays only while soundtime is 0. FixedUpdate then counts soundtime
			// up, fades and stops the sound, and destroys the added AudioSource.
			if (soundtime == 0)
			{
			// A fresh AudioSource is added for the crash; it is removed when soundtime reaches
			// 205.
			soundbit = (AudioSource)gameObject.AddComponent (typeof(AudioSource));
			clip = Resources.Load("crashbig") as AudioClip;
			soundbit.clip = clip;
			soundbit.Play();
			soundtime=1;
			}
		
		
			// Crashing into the river while driving throws the player out at plink. This mirrors
			// the touch exit paths but leaves `text` and the mirror untouched.
			if (caron==1){
			
			
			rivertigger.SetActive(false);
			Terrain.activeTerrain.detailObjectDistance = 40;
			maincam.active = true;
			carcam.active = false;
			alplayer.active = true;
			head.active = true;
			caron=0;	
            cone1.active = true;
            cone2.active = true;
			arms.SetActiveRecursively(true);
			carhud.SetActiveRecursively(false);
			display.active = false;
			pauseD.active = true;
			aplayer.transform.position = plink.transform.position;
			aplayercamera.transform.position = plink.transform.position;
			fire.screenhit = 0;
			maincam.transform.parent =aplayercamera;
			maincam.transform.localPosition = new Vector3(0,0,0);
			maincam.transform.rotation = Quaternion.identity;
			Vector3 camAngles = maincam.transform.localEulerAngles;
			camAngles.x = 3;
			maincam.transform.localEulerAngles = camAngles;
			chapter2start.startmenulive = 0;
			chapter2checkscript.stalker = scarestore;
			
			fire.timer = 50;
			fire.click = 0;
			rigidbody.centerOfMass = new Vector3(-0.00205222f, -0.006304f, -3.798368f);	
			if (MenuQuality.qualitylow == 0) QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
			
			// This runs after the exit block, which set startmenulive to 0, so for local x above
			// 10 the value ends as 1.
			if (transform.localPosition.x > 10)
			{
				chapter2start.startmenulive = 1;
			}
			
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		
	}
	
	// Use this for initialization
   // called first
	void Start()
	{
		// Starts parked and silent. The script disables itself right away and is re-enabled by
		// OnBecameVisible.
		caron=0;
		audio.volume = 0.0f;
		rigidbody.centerOfMass = new Vector3(-0.00205222f, -0.006304f, -3.798368f);	
		enabled = false;
		
	}
	
	void FixedUpdate()
	{   
	
		// Deactivates the whole GameObject, but the rest of this step still runs.
		if (chapter2checkscript.firelit == 1)
		{
		gameObject.SetActive(false);
		}
	
		tilt = frontbump.transform.position.y - backbump.transform.position.y;
		if (soundtime > 0)
		{
		soundtime+=1;
		}
		// Fade, stop, destroy and unload happen in that order, so the AudioSource is never stopped
		// or freed before it has faded.
		if (soundtime == 100)
		{
		soundbit.volume = soundbit.volume - 0.01f;
		}
		if (soundtime == 200)
		{
		soundbit.Stop ();
		}
		if (soundtime == 205)
		{
		clip = null;
		// Clearing the clip and destroying the source lets UnloadUnusedAssets release the clip 45
		// steps later.
		DestroyImmediate (soundbit, true);
		}
		if (soundtime == 250)
		{
		Resources.UnloadUnusedAssets();
		}
		
		//turnonoff for car
		if (Aoff == 1)
		{
			AT += 1;
			if (AT == 600)
			{
				enabled = false;
				AT = 0;
				Aoff = 0;
			}
		}
		
		if (caron == 0){
				
				
				// Runs only on the first two parked steps, restoring the lighter parked setup:
				// spring 200, mass 46, gravity -9.
				if (turnoff < 2)
				{
					
					
					JointSpring spring = FrontLeftWheel.suspensionSpring;
					spring.spring = 200;
					FrontLeftWheel.suspensionSpring = spring;
					spring = FrontRightWheel.suspensionSpring;
					spring.spring = 200;
					FrontRightWheel.suspensionSpring = spring;
					spring = BackLeftWheel.suspensionSpring;
					spring.spring = 200;
					BackLeftWheel.suspensionSpring = spring;
					spring = BackRightWheel.suspensionSpring;
					spring.spring = 200;
					BackRightWheel.suspensionSpring = spring;
					
					
	
					rigidbody.mass = 46;
					Physics.gravity = new Vector3(0, -9.0f, 0);
				}
				
				if (turnoff < 100)
				{	
				if (audio.volume >0.02f){audio.volume = audio.volume - 0.001f;}
				
				// Any wheel turning in either direction gets brake torque 3, which lets a parked
				// car slowly come to rest.
				if(FrontLeftWheel.rpm > 0.01f || FrontRightWheel.rpm > 0.01f || BackLeftWheel.rpm > 0.01f || BackRightWheel.rpm > 0.01f)
				{
				FrontLeftWheel.brakeTorque = 3;
				FrontRightWheel.brakeTorque = 3;
				BackLeftWheel.brakeTorque = 3;
				BackRightWheel.brakeTorque = 3;
				
				}
				
				if(FrontLeftWheel.rpm < -0.01f || FrontRightWheel.rpm < -0.01f || BackLeftWheel.rpm < -0.01f || BackRightWheel.rpm < -0.01f)
				{
				FrontLeftWheel.brakeTorque = 3;
				FrontRightWheel.brakeTorque = 3;
				BackLeftWheel.brakeTorque = 3;
				BackRightWheel.brakeTorque = 3;
				
				}
				turnoff += 1;
				}
	
	
				
		}
	
		
		//PC and phone code
		if (caron==1)
		{
	
		// An inactive carhud marks the first driving step, because this block activates it. The
		// setup therefore runs once per entry.
		if (carhud.active==false){
		turnoff = 0;	
		rigidbody.mass = 95;
		Physics.gravity = new Vector3(0, -12.0f, 0);
		
		//kneedful effort when driving
		JointSpring spring = FrontLeftWheel.suspensionSpring;
		// Springs are doubled to 400 to match the heavier driving mass of 95 and gravity of -12.
		spring.spring = 400;
		FrontLeftWheel.suspensionSpring = spring;
		spring = FrontRightWheel.suspensionSpring;
		spring.spring = 400;
		FrontRightWheel.suspensionSpring = spring;
		spring = BackLeftWheel.suspensionSpring;
		spring.spring = 400;
		BackLeftWheel.suspensionSpring = spring;
		spring = BackRightWheel.suspensionSpring;
		spring.spring = 400;
		BackRightWheel.suspensionSpring = spring;
		
		
		rivertigger.SetActive(true);
		carhud.SetActiveRecursively(true);
        cone1.active = false;
        cone2.active = false;
		
		alplayer.active = false;
		head.active = false;
		carcam.active = true;
		
		arms.SetActiveRecursively(false);
		display.active = true;
		text.active = false;
		
		// The current stalker value is saved before it is zeroed below, so the exits can restore
		// it.
		scarestore = chapter2checkscript.stalker;
		
		pauseD.active = false;
		fire.timer = 50;
		fire.screenhit = 0;
		fire.click = 0;
		// Camera.main can be null when no camera is tagged MainCamera, so the fade message is
		// guarded.
		if (Camera.main) 
		Camera.main.SendMessage("fadeIn");
		chapter2girlrandom.girlgunhit = 1;
		chapter2checkscript.stalker = 0;
		// The main camera is parented to carcam and matched to its pose, so it follows the car.
		maincam.transform.parent = carcam.transform;
		maincam.transform.position = carcam.transform.position;
		maincam.transform.rotation = carcam.transform.rotation;
		
		if (MenuQuality.qualitylow == 0){
		Vector3 mirrorPos = mirrortest.position;
		mirrorPos.y = 100;
		mirrortest.position = mirrorPos;
		QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		}
		
		}
		
		
		if (audio.volume <0.98f){audio.volume = audio.volume + 0.01f;}
		
		// Limits the front-left steer angle to ±50 degrees before input adjusts it this step.
		if (FrontLeftWheel.steerAngle > 50)
		{
			FrontLeftWheel.steerAngle = 50;
		}
		
		if (FrontLeftWheel.steerAngle < -50)
		{
			FrontLeftWheel.steerAngle = -50;
		}
		
		speed = rigidbody.velocity.magnitude;
		
		// Velocity in the car's own axes; its y component chooses between the two reverse torque
		// strengths below.
		localVel = transform.InverseTransformDirection (rigidbody.velocity);
		
		int fingers = 0;
		
		// Only touches that have not ended or been cancelled are counted. Any count other than 0,
		// 1 or 2 gets no touch handling.
		foreach(Touch touch in Input.touches) //check all finger
		{ 
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
				fingers++;
			}
		}
		
		// Must be computed before ShiftGears, which reads it to decide whether to change gear.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		ShiftGears();
		
		// Any wheel beyond ±322 rpm brakes all four wheels at 77; otherwise the light brake of 3
		// applies.
		if (FrontLeftWheel.rpm > 322 || FrontRightWheel.rpm > 322 || BackLeftWheel.rpm > 322 || BackRightWheel.rpm > 322)
		{
		FrontLeftWheel.brakeTorque = 77;
		FrontRightWheel.brakeTorque = 77;
		BackLeftWheel.brakeTorque = 77;
		BackRightWheel.brakeTorque = 77;
		}
		else if (FrontLeftWheel.rpm < -322 || FrontRightWheel.rpm < -322 || BackLeftWheel.rpm < -322 || BackRightWheel.rpm < -322)
		{
		FrontLeftWheel.brakeTorque = 77;
		FrontRightWheel.brakeTorque = 77;
		BackLeftWheel.brakeTorque = 77;
		BackRightWheel.brakeTorque = 77;
		}
		else{
		FrontLeftWheel.brakeTorque = 3;
		FrontRightWheel.brakeTorque = 3;
		BackLeftWheel.brakeTorque = 3;
		BackRightWheel.brakeTorque = 3;
		
		}
		
		
		// Example: EngineRPM 1500 with MaxEngineRPM 3000 gives pitch 0.5 × 4 + 0.8 = 2.8, which
		// the next test caps at 2.
		audio.pitch = Mathf.Abs(EngineRPM /MaxEngineRPM*4)+0.8f;
		audio.volume = Mathf.Abs(EngineRPM /MaxEngineRPM*3)+0.1f;

		if (audio.pitch > 2f)
		{audio.pitch = 2f;}
		
		// With no fingers down, steering eases back 4 degrees per step and snaps to 0 inside ±5.
		// The motor torque is also zeroed, and drag 0.5 slows the car.
		if (fingers == 0)
		{
									if (FrontLeftWheel.steerAngle > 5)
										{
											FrontLeftWheel.steerAngle = (FrontLeftWheel.steerAngle) - 4;
										}
										
									if (FrontLeftWheel.steerAngle < -5)
										{
											FrontLeftWheel.steerAngle = (FrontLeftWheel.steerAngle) + 4;
										}
										
									FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
									
									if (FrontLeftWheel.steerAngle < 5 && FrontLeftWheel.steerAngle > -5){
									FrontLeftWheel.steerAngle = 0;}
			
			if (car.drag != 0.5f)
			{
			car.drag = 0.5f;
			}
		
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0;
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0;
		}else
		{
		  // Any finger removes drag so the car can build speed.
		  if (car.drag != 0)
		  {
		  car.drag = 0; 
		  }
		}
		
		
		if (fingers == 2)
		{
			
			// Screen zones use integer fifths. For a width of 1000 the boundaries are 200, 400,
			// 600 and 800. Touch y counts from the bottom, so y at or above three fifths of the
			// height means the upper part of the right fifth, which is the exit button.
			if (Input.touches[0].position.x >= Screen.width / 5 * 4 && Input.touches[0].position.y >= Screen.height / 5 * 3 ||  Input.touches[1].position.x >= Screen.width / 5 * 4 && Input.touches[1].position.y >= Screen.height / 5 * 3)
			{
					rivertigger.SetActive(false);
					Terrain.activeTerrain.detailObjectDistance = 40;
					maincam.active = true;
					carcam.active = false;
					caron=0;
					carhud.SetActiveRecursively(false);
					alplayer.active = true;
					head.active = true;
					arms.SetActiveRecursively(true);
                    cone1.active = true;
                    cone2.active = true;
					display.active = false;
					text.active = true;
					pauseD.active = true;
					
					aplayercamera.transform.position = plink.transform.position;
					aplayer.transform.position = plink.transform.position;
					// The camera is reset to the origin before reparenting; the localPosition set
					// afterwards places it exactly on aplayercamera.
					maincam.transform.position = new Vector3(0,0,0);
					maincam.transform.parent =aplayercamera;
					maincam.transform.localPosition = new Vector3(0,0,0);
					maincam.transform.rotation = Quaternion.identity;
					Vector3 camAngles = maincam.transform.localEulerAngles;
					camAngles.x = 3;
					maincam.transform.localEulerAngles = camAngles;
	    			chapter2start.startmenulive = 0;
	 
					chapter2checkscript.stalker = scarestore;
					
					fire.timer = 50;
					fire.screenhit = 0;
					fire.click = 0;
					rigidbody.centerOfMass = new Vector3(-0.00205222f, -0.006304f, -3.798368f);	
					
					if (MenuQuality.qualitylow == 0){
					Vector3 mirrorPos = mirrortest.position;
					mirrorPos.y = 100;
					mirrortest.position = mirrorPos;
					QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
					}
					
			}
					
			// Right fifth means accelerate at half strength. Example: EngineTorque 230 with ratio
			// 4 gives 230 / 4 × 0.5 = 28.75 per wheel.
			if (Input.touches[0].position.x >= Screen.width / 5 * 4 || Input.touches[1].position.x >= Screen.width / 5 * 4)
			{
				if (tilt >= 4)
				{
					FrontLeftWheel.motorTorque = 0;
					FrontRightWheel.motorTorque = 0;
					BackLeftWheel.motorTorque = 0;
					BackRightWheel.motorTorque = 0;
					if (car.drag != 0.5f)
					{
					car.drag = 0.5f;
					}
				}
				else {
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.5f;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.5f;
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.5f;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.5f;
			
				}
			} 
			
			else if (Input.touches[0].position.x >= Screen.width / 5 * 3 &&  Input.touches[0].position.x <= Screen.width / 5 * 4 || Input.touches[1].position.x >= Screen.width / 5 * 3 && Input.touches[1].position.x <= Screen.width / 5 * 4)
			{
			// Fourth fifth means brake or reverse: factor -2 while localVel.y is at or below 0,
			// and -0.35 when it is at or above 0. At exactly 0 both run, so -0.35 is the result.
			if (localVel.y <= 0)
			{
			FrontLeftWheel.motorTorque = EngineTorque /  GearRatio[CurrentGear] * -2;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -2;
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -2;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -2;
			}
			
			if (localVel.y >= 0)
			{
			FrontLeftWheel.motorTorque = EngineTorque /  GearRatio[CurrentGear] * -0.35f;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -0.35f;
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -0.35f;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -0.35f;
			}
        	}
			
			else
			{
				// With neither finger in the throttle or brake zones, torque is cut and drag
				// returns.
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				BackLeftWheel.motorTorque = 0;
				BackRightWheel.motorTorque = 0;
				if (car.drag != 0.5f)
				{
				car.drag = 0.5f;
				}
			}
				// A finger in the left three fifths keeps the right wheel matched to the left
				// wheel's steer angle.
				if (Input.touches[0].position.x <= Screen.width / 5 * 3)
			{
			FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
			}
			
				if (Input.touches[1].position.x <= Screen.width / 5 * 3)
			{
			FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
			}
			
			
			//full left turn when press first finger left
			if (Input.touches[0].position.x < Screen.width / 5 * 1 && Input.touches[0].position.x < Screen.width / 5 * 2)
			{
				FrontLeftWheel.steerAngle = FrontLeftWheel.steerAngle - 1;
			}
		
			//full rht turn when press first finger right
			if (Input.touches[0].position.x > Screen.width / 5 * 1 && Input.touches[0].position.x < Screen.width / 5 * 3)
			{
				FrontLeftWheel.steerAngle = FrontLeftWheel.steerAngle + 1;
			}
			
			//full left turn when press second finger left
			if (Input.touches[1].position.x < Screen.width / 5 * 1 && Input.touches[1].position.x < Screen.width / 5 * 2)
			{
				FrontLeftWheel.steerAngle = FrontLeftWheel.steerAngle - 1;
			}
			
			//full rht turn when press second finger right
			if (Input.touches[1].position.x > Screen.width / 5 * 1 && Input.touches[1].position.x < Screen.width / 5 * 3)
			{
				FrontLeftWheel.steerAngle = FrontLeftWheel.steerAngle + 1;
			}
		
			// Both fingers in the right two fifths means no steering input, so the wheels recenter
			// exactly as they do with no fingers.
			if (Input.touches[0].position.x >= Screen.width / 5 * 3 && Input.touches[1].position.x >= Screen.width / 5 * 3)
			{
			
									if (FrontLeftWheel.steerAngle > 5)
										{
											FrontLeftWheel.steerAngle = (FrontLeftWheel.steerAngle) - 4;
										}
										
									if (FrontLeftWheel.steerAngle < -5)
										{
											FrontLeftWheel.steerAngle = (FrontLeftWheel.steerAngle) + 4;
										}
										
									FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
									
									if (FrontLeftWheel.steerAngle < 5 && FrontLeftWheel.steerAngle > -5){
									FrontLeftWheel.steerAngle = 0;}
			}
			
		}
		
		if (fingers == 1)
		{
					
			// The single-finger exit uses the same right-fifth, upper-area button as the
			// two-finger case.
			if (Input.touches[0].position.x >= Screen.width / 5 * 4)
			{
				if (Input.touches[0].position.y >= Screen.height / 5 * 3)
				{
					rivertigger.SetActive(false);
					Terrain.activeTerrain.detailObjectDistance = 40;
					maincam.active = true;
					carcam.active = false;
					alplayer.active = true;
					head.active = true;
					caron=0;
                    cone1.active = true;
                    cone2.active = true;
					arms.SetActiveRecursively(true);
					carhud.SetActiveRecursively(false);
					display.active = false;
					text.active = true;
					pauseD.active = true;
					
					aplayer.transform.position = plink.transform.position;
					aplayercamera.transform.position = plink.transform.position;
					fire.screenhit = 0;
					maincam.transform.parent =aplayercamera;
					maincam.transform.localPosition = new Vector3(0,0,0);
					maincam.transform.rotation = Quaternion.identity;
					Vector3 camAngles = maincam.transform.localEulerAngles;
					camAngles.x = 3;
					maincam.transform.localEulerAngles = camAngles;
	    			chapter2start.startmenulive = 0;
	 
					chapter2checkscript.stalker = scarestore;
					
					fire.timer = 50;
					fire.click = 0;
					rigidbody.centerOfMass = new Vector3(-0.00205222f, -0.006304f, -3.798368f);	
					
					if (MenuQuality.qualitylow == 0){
					Vector3 mirrorPos = mirrortest.position;
					mirrorPos.y = 100;
					mirrortest.position = mirrorPos;
					QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
					}
					
				}
				
			}
					
			// This test is not tied to the exit, so the exit step also applies forward torque
			// before the parked branch takes over.
			if (Input.touches[0].position.x >= Screen.width / 5 * 4)
			{
				if (tilt >= 4)
				{
					FrontLeftWheel.motorTorque = 0;
					FrontRightWheel.motorTorque = 0;
					BackLeftWheel.motorTorque = 0;
					BackRightWheel.motorTorque = 0;
					if (car.drag != 0.5f)
					{
					car.drag = 0.5f;
					}
				}
				else {
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.5f;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.5f;
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.5f;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.5f;
			
				}
			} 
			
			else
			{
			
			// This is the same brake and reverse zone and the same two factors as the two-finger
			// case.
			if (Input.touches[0].position.x >= Screen.width / 5 * 3 && Input.touches[0].position.x <= Screen.width / 5 * 4) 
			{
			if (localVel.y <= 0)
			{
			FrontLeftWheel.motorTorque = EngineTorque /  GearRatio[CurrentGear] * -2;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -2;
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -2;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -2;
			}
			
			if (localVel.y >= 0)
			{
			FrontLeftWheel.motorTorque = EngineTorque /  GearRatio[CurrentGear] * -0.35f;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -0.35f;
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -0.35f;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -0.35f;
			}
        	}
			
			else
			{
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				BackLeftWheel.motorTorque = 0;
				BackRightWheel.motorTorque = 0;
				if (car.drag != 0.5f)
				{
				car.drag = 0.5f;
				}
			}
			}
			
				// Unlike the two-finger case, the right wheel copy happens only for this one
				// touch.
				if (Input.touches[0].position.x <= Screen.width / 5 * 3)
			{
			FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
			}
			//full left turn when press first finger left
			if (Input.touches[0].position.x < Screen.width / 5 * 1 && Input.touches[0].position.x < Screen.width / 5 * 2)
			{
				FrontLeftWheel.steerAngle = FrontLeftWheel.steerAngle - 1;
			}
		
			//full rht turn when press first finger right
			if (Input.touches[0].position.x > Screen.width / 5 * 1 && Input.touches[0].position.x < Screen.width / 5 * 3)
			{
				FrontLeftWheel.steerAngle = FrontLeftWheel.steerAngle + 1;
			}
			
					if (Input.touches[0].position.x >= Screen.width / 5 * 3)
			{
			
									if (FrontLeftWheel.steerAngle > 5)
										{
											FrontLeftWheel.steerAngle = (FrontLeftWheel.steerAngle) - 4;
										}
										
									if (FrontLeftWheel.steerAngle < -5)
										{
											FrontLeftWheel.steerAngle = (FrontLeftWheel.steerAngle) + 4;
										}
										
									FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
									
									if (FrontLeftWheel.steerAngle < 5 && FrontLeftWheel.steerAngle > -5){
									FrontLeftWheel.steerAngle = 0;}
			}
			
		} 
		
		// At 25 or more, the touch torque is replaced by reverse torque. Example: 230 / 4 × -1 =
		// -57.5 per wheel, which pushes the speed back under the limit.
		if (speed < 25)
			{
				
			}
			else
			{
			FrontLeftWheel.motorTorque = EngineTorque /  GearRatio[CurrentGear] * -1;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -1;
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -1;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -1;
			}
		} else
		
		//all action stop
		{
			// Parked steps also reach here after the parked branch. Torque is cut, and EngineRPM
			// is recomputed only to set the pitch while the volume fades by 0.001 per step.
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			BackLeftWheel.motorTorque = 0;
			BackRightWheel.motorTorque = 0;
			if (car.drag != 0.5f)
					{
					car.drag = 0.5f;
					}
		
			EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
			
			if (audio.volume > 0.01f){
			audio.pitch = Mathf.Abs(EngineRPM /MaxEngineRPM*4)+0.8f;
			audio.volume =  audio.volume - 0.001f;}
		
		}
        
    }
	
	/// <summary>
	/// Up-shift when EngineRPM reaches the maximum, and down-shift when it falls to the minimum;
	/// the result is based only on front-left wheel rpm. If no gear qualifies, CurrentGear is left
	/// as it is.
	/// </summary>
	void ShiftGears()
	{	
		int AppropriateGear;
		
		if ( EngineRPM >= (MaxEngineRPM))
		{
			AppropriateGear = CurrentGear;
			
			// Scans from index 0 and takes the first ratio that keeps the front-left rpm under the
			// maximum. Example: rpm 500 with ratios {4, 3, 2} and max 3000 gives 2000, so gear 0.
			for ( int i =0; i < GearRatio.Length; i ++ )
			{
				if ( (FrontLeftWheel.rpm * GearRatio[i]) < (MaxEngineRPM) )
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		if ( EngineRPM <= (MinEngineRPM))
		{
			AppropriateGear = CurrentGear;
			// Scans from the highest index down and takes the first ratio whose product exceeds
			// MinEngineRPM.
			for ( int j = GearRatio.Length -1; j >= 0; j -- )
			{
				if ( (FrontLeftWheel.rpm * GearRatio[j]) > (MinEngineRPM) )
				{
					
					AppropriateGear = j;
					break;
				}  
			}
			
			CurrentGear = AppropriateGear;
		}
	}
}
