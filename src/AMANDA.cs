/*
 * Drives a figure that, while enabled, bends its arms by distance to the player with a randomly
 * drifting sway and, within 6 units, runs a scare: head swap, jittering arms, a flashing light, a
 * one-shot scream and pulse bump, then a shove of the player with camera blur. scareTimer counts
 * frames through that sequence, and scareReady re-arms the scream only after the player moves back
 * out of range. Becoming visible re-enables the component, and leaving view starts a countdown
 * that disables it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] 
public class AMANDA : MonoBehaviour
{
 
	public float damping = 6.0f;
 	public AudioSource scream;
	public int Aoff;
	public int offscreenTimer;
	public GameObject lookatnode;
	public GameObject playerbody;
	public Transform player;
  	public Transform leftarm;
	public Transform leftarmrandom;
	public Transform rightarmrandom;
	public Transform rightarm;
  	public GameObject evilhead;
  	public GameObject goodhead;
	public int randomTimer = 0;
	public Vector3 leftarmangle;
	public Vector3 rightarmangle;
	public float rad;
	public float time;
	public float leftArmOffset = 0.0f;
	public float oftr = 0.0f;
	public float smooth=0.0f;
	public float distance;
	public float angley;
	
	public float rand = 0;
	public float armrand = 0;
	public int armTimer = 0;
	public int scareReady=0;
	public int scareTimer=0;
	
	public float pushheight;
	public MotionBlur camblur;
	public CharacterMotor charMotor;
	
	public Light scarelight;
	
	/// <summary>
	/// Re-enables Update, cancels any pending offscreen shutdown, and zeroes the local rotation one
	/// axis at a time.
	/// </summary>
	public void OnBecameVisible() {
        enabled = true;
        Aoff=0;
        offscreenTimer=0;
        Vector3 angles = transform.localEulerAngles;
        angles.x = 0;
        transform.localEulerAngles = angles;
        angles = transform.localEulerAngles;
        angles.y = 0;
        transform.localEulerAngles = angles;
        angles = transform.localEulerAngles;
        angles.z = 0;
        transform.localEulerAngles = angles;
    }
	/// <summary>
	/// Only flags the countdown; Update keeps running for about 110 more frames before disabling
	/// itself.
	/// </summary>
	public void OnBecameInvisible() {
  		Aoff=1;
    }
	
	
	/// <summary>
	/// For 0.2 seconds of game time, moves the player body up by pushheight each frame and backward
	/// at 120 units per second in its own local space.
	/// </summary>
	public System.Collections.IEnumerator Knockback(GameObject  other){
		float startKnockback = Time.time;
				while (Time.time <= startKnockback + 0.2f) {
					playerbody.transform.Translate(0, pushheight, -120 * Time.deltaTime);
					yield return null;
			}
	}
	
	public void Start () {
		// Caches the blur and motor that the scare sequence drives every frame.
		camblur = player.GetComponent("MotionBlur") as MotionBlur;
		charMotor = playerbody.GetComponent(typeof(CharacterMotor)) as CharacterMotor;
		Vector3 angles = transform.localEulerAngles;
		angles.x = 0;
		transform.localEulerAngles = angles;
		angles = transform.localEulerAngles;
		angles.y = 0;
		transform.localEulerAngles = angles;
		angles = transform.localEulerAngles;
		angles.z = 0;
		transform.localEulerAngles = angles;
	}
	// Update is called once per frame
	public void Update () {
		
		
		// A new rand is drawn every 51 frames; in between, armrand drifts 0.09 per frame in the
		// chosen direction, giving runs of sway.
		if(randomTimer>50)
			{
				rand=Random.value;
				randomTimer=0;
			}
			randomTimer++;
			
		if(rand>0.5f) 
			armrand+=0.09f;
		else 
			armrand-=0.09f;
		
		// During frames 501 to 600 of each armTimer cycle, armrand is also pulled 0.1 toward zero,
		// so a drift of +0.09 against a pull of -0.1 nets -0.01 per frame.
		if(armTimer>500)
			if(armrand>0)
				armrand-=0.1f;
			else
				armrand+=0.1f;
				
		if(armTimer>600)
			armTimer=0;
		armTimer++;
	
		Vector3 euler;
		// While stalking or at the end, the body yaws toward the player's position flattened to y
		// = 0; otherwise its world rotation is cleared.
		if(chapter2checkscript.stalker == 1 || chapter2checkscript.end == 1)
		{
			transform.LookAt(new Vector3(player.position.x,0,player.position.z));
			euler = transform.eulerAngles;
			euler.x = 0;
			transform.eulerAngles = euler;
			euler = transform.eulerAngles;
			euler.z = 0;
			transform.eulerAngles = euler;
		}
		else
		{
			euler = transform.eulerAngles;
			euler.x = 0;
			transform.eulerAngles = euler;
			euler = transform.eulerAngles;
			euler.y = 0;
			transform.eulerAngles = euler;
			euler = transform.eulerAngles;
			euler.z = 0;
			transform.eulerAngles = euler;
		}
		
		float distance=Vector3.Distance(transform.position,player.transform.position);
		// The axis uses the unclamped distance, but the angle uses distance capped at 50: at
		// distance 10 the left arm gets 60 + leftArmOffset - 0.5*armrand degrees.
		leftarmangle.x=-1+distance*0.018f;
		if(distance>50) distance = 50;
		leftarm.transform.localRotation  = Quaternion.AngleAxis (90-distance*3+leftArmOffset+-0.5f*armrand,leftarmangle);
		rightarm.transform.localRotation  = Quaternion.AngleAxis (90-distance*3-oftr+armrand,rightarmangle);
		angley=leftarm.localRotation.eulerAngles.y;
		
		Quaternion armRotation;
		if(distance<6)
		{
			SamGirlanimation.animationscare = 1;
			evilhead.active = true;
    		goodhead.active = false;
			leftarmrandom.active = true;
			rightarmrandom.active = true;
			// The quaternion's z component is set directly to a value between -0.5 and 0.5 each
			// frame, which makes the arms jitter.
			armRotation = leftarmrandom.transform.localRotation;
			armRotation.z = Random.value-0.5f;
			leftarmrandom.transform.localRotation = armRotation;
			armRotation = rightarmrandom.transform.localRotation;
			armRotation.z = Random.value-0.5f;
			rightarmrandom.transform.localRotation = armRotation;
			
			if(chapter2checkscript.stalker==0)
			{
				Quaternion desired = Quaternion.LookRotation(player.position - lookatnode.transform.position);
				lookatnode.transform.rotation  = Quaternion.Slerp(lookatnode.transform.rotation, desired, Time.deltaTime*damping);
				Vector3 nodeAngles = lookatnode.transform.localEulerAngles;
				nodeAngles.z = 0;
				lookatnode.transform.localEulerAngles = nodeAngles;
				euler = transform.eulerAngles;
				euler.x = 0;
				transform.eulerAngles = euler;
				euler = transform.eulerAngles;
				euler.z = 0;
				transform.eulerAngles = euler;
			}
			
			scareTimer++;
			scarelight.enabled = true;
			// After 20 scare frames, the player is launched away at 33 units per second, with the
			// vertical part fixed at 0.25 before scaling, which gives 8.25.
			Vector3  movedir = (playerbody.transform.position - transform.position).normalized;
			if(scareTimer>20)
			{
				movedir.y = 0.25f;
				charMotor.SetVelocity(movedir*33);
				camblur.blurAmount = 0.9f;
				camblur.enabled = true;
			}
			// scareReady is set only in the out-of-range branch, so the scream fires once per
			// approach.
			if(scareReady==1)
			{
				chapter2pulse.pulse+=1;
				chapter2soundcycle.shock = 2;
				scream.Play();
				scareReady=0;
			}
		}
		else
		{
			evilhead.active = false;
    		goodhead.active = true;
			leftarmrandom.active = false;
			rightarmrandom.active = false;
			armRotation = leftarmrandom.transform.localRotation;
			armRotation.z = 0;
			leftarmrandom.transform.localRotation = armRotation;
			armRotation = rightarmrandom.transform.localRotation;
			armRotation.z = 0;
			rightarmrandom.transform.localRotation = armRotation;
			scareReady = 1;
		}
		
		// Past 5, scareTimer also advances here, so in range it climbs by 2 per frame and keeps
		// running to 100 after the player leaves.
		if(scareTimer>5)
		{
			scarelight.intensity = Mathf.PingPong(Time.time * 20, 1);
			scareTimer++;
		}
		if(scareTimer>80)
		{
			camblur.blurAmount -= 0.02f;
			scarelight.enabled = false;
		}
		if(scareTimer>100)
		{
			scareTimer=0;
			camblur.enabled = false;
			chapter2girlrandom.scared = 1;
		}
			
		if(Aoff==1)
    	{
			offscreenTimer++;
			if(offscreenTimer>110)
			{
				offscreenTimer=0;
				Aoff=0;
				enabled = false;
			}
		}
	}	
}
