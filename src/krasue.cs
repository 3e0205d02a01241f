/*
 * Runs a flying enemy that homes on the main camera, fades in as it closes, strikes at under 2
 * units and recoils when shot. Zombiehit feeds two counters that Update reads: killhits, where a
 * fifth hit starts death, and bullethit, which starts a recoil. The die field holds the death
 * state; above 1 means dying, and each dying frame adds one while the body fades. Chase and attack
 * also read and write static fields of the player, car, menu, pulse and bloom scripts.
 */
using UnityEngine;

[System.Serializable]
public class krasue : MonoBehaviour {
	
	public GameObject ax;
	public GameObject krasueobject;
	public GameObject mainplayer;
	public GameObject maincam;
	public float volimit;
	public float distance;
	public Vector3 dir2;
	public CharacterMotor charMotor;
	public MotionBlur camblur; 
	
	public AudioSource hit;
	public AudioSource shiver;
	
	public Transform waterpart;
	public Transform waterpartred;
    public int bullethit;
	public int strike;
	public int pushplayer;
	public int killhits;
	public int die;
	
	public Transform killtrigger;
	// Use this for initialization
	public virtual void Start () {
		transform.position = new Vector3(900,90,300);
		ax.animation.wrapMode=WrapMode.Loop;
		ax.animation.Blend("Fly",1,0.3f);
		camblur=maincam.GetComponent("MotionBlur") as MotionBlur;
		charMotor = (CharacterMotor)mainplayer.GetComponent(typeof(CharacterMotor));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// Death starts when the kill trigger falls below height 50; die is set to 2 only if it is
		// not already dying.
		if(killtrigger.position.y>=50||die>1){} else {
		die=2;
		}
		
		if(killhits==5)
		{
			die=2;
			killhits=0;	
		}
		
		// Each dying frame removes 0.01 alpha until it is 0.01 or less, raises die by one and
		// lowers the shiver volume by 0.02.
		if(die>1){
			
			if(krasueobject.renderer.material.color.a>0.01f)
			{
				float a;
				Color newColor;
				a=krasueobject.renderer.material.color.a-0.01f;
		        newColor = krasueobject.renderer.material.color;
        		newColor.a = a;
				
				krasueobject.renderer.material.color = newColor;   
				
			}
			
			die++;
			shiver.pitch = 3 ;
			shiver.volume -= 0.02f ;
		
			
		}
		
		
		// Death sets die to 2 and the same frame bumps it to 3, so this blood spawns once, on the
		// second dying frame.
		if (die == 4){
			//instanciate blood
			 Transform newWaterPart = null;
           	 newWaterPart = (Transform)Instantiate(waterpartred, transform.position, transform.rotation);
        
		}
		
		// About 49 frames after death starts, restore the start spot and volume, lift the strike's
		// blur and deactivate.
		if (die > 50){
			transform.position = new Vector3(900,90,300);
			die = 0;
			shiver.volume = 1;
			camblur.enabled=false;
			gameObject.active=false;
		}
		
		
		// The chase only runs while the player is outside and not in the car, and the head is not dying.
		if(CharacterMotor.outside == 0 || PlayerCar_Script.caron == 1 || die > 1)
		{
			
			}else {
			
			// For 20 frames after a strike, sets the player's velocity away from this head; y is
			// set after normalizing, so the push always rises.
			if(pushplayer>1)
			{
				Vector3 dir3; 
				
				
				dir3 = (maincam.transform.position - transform.position).normalized;
				dir3.y= 0.3f;
				charMotor.SetVelocity( dir3*(44));
				
				pushplayer--;
			}
		
			// Opacity is 3/distance clamped to 0..0.6: distance 10 gives 0.3, and 5 or less gives
			// 0.6.
			float alpha = Mathf.Clamp(1/distance*3,0,0.6f);
			Color newColor2=   krasueobject.renderer.material.color;
   			 
			newColor2.a = alpha;
			krasueobject.renderer.material.color = newColor2;  
			
			
			// Zombiehit sets bullethit to 2; it then counts up each frame until it passes 40 and
			// resets, so the recoil along -dir2 lasts about 40 frames.
			if(bullethit>1)
			{
				bullethit++;
				if(bullethit>40)
				{
					bullethit=0;
				}
				
				shiver.pitch = 2 ;
				
				ax.animation.Blend("Idle2",0,0.3f);
				ax.animation.Blend("Attack2",0,0.3f);
				ax.animation.Blend("Hit",1,0.3f);
				
				
				transform.rigidbody.AddForce(-dir2 * 66);
				
				
			}else	
			{
				if(shiver.pitch>1)
				{
					shiver.pitch =shiver.pitch-0.002f;
				}
			
				ax.animation.Blend("Hit",0,0.3f);
				
				distance = Vector3.Distance( maincam.transform.position,transform.position );
			
			
				// Aims at the camera's ground point, then zeroes the rotation's x and z components
				// so only y and w remain.
				transform.LookAt( new Vector3(maincam.transform.position.x,0,maincam.transform.position.z));
			
			
				int newRotation = 0 ; ////old lookat bugs
			    Quaternion c = transform.rotation;
		    	c.z = newRotation ;
			    transform.rotation = c;
		    
   				int newRotation1 = 0;
    			Quaternion b = transform.rotation;
    			b.x = newRotation1 ;
    			transform.rotation = b;
			
	
				// Beyond 10 units the strike rearms and the hit blur fades by 0.02 a frame,
				// switching off under 0.03.
				if(distance>10)
				{
				
					if(distance>20)
					{
					
					}else
					{
						ax.animation.Blend("Idle2",1,0.3f);
						ax.animation.Blend("Attack2",0,0.3f);
					}
				
				
							camblur.blurAmount -=0.02f;
						if(	camblur.blurAmount<0.03f)
						{
							camblur.enabled=false;
						}
						
						strike = 1;
						Vector3 vel = rigidbody.velocity;
				
						float speed = vel.magnitude;
						
						// Speed cap by range: over 30 gives 9, over 20 gives 4.2, else 2.2; at 25
						// units and below speed 4.2, the pull is 11 + 4.2 = 15.2.
						if(distance >30){
							volimit=9;
						}else if (distance>20){
							volimit=4.2f;
						}else
						{
							volimit=2.2f;
						}
						if(speed<volimit){
	
							
							dir2 = (maincam.transform.position - transform.position).normalized;
						
		 
							 if(menuphonescript.menu==1)
							{
								transform.rigidbody.AddForce(dir2*(11 +volimit));
							}
						}
							if(maincam.transform.position.y>transform.position.y)
							{
								 	transform.rigidbody.AddForce(new Vector3(0,10,0));
							}
				
					}else
					{
						if(maincam.transform.position.y+2<transform.position.y)
							{
								 	transform.rigidbody.AddForce(new Vector3(0,-10,0));
							}
					}
					// Under 9 units it closes on the camera while strike is armed; after a strike
					// it is driven away along the last dir2 until it rearms past 10.
					if(distance<9)
					{
						
						if(distance<4.5f)
						{
						ax.animation.Blend("Attack2",1,0.3f);
						ax.animation.Blend("Idle2",0,0.3f); 
						}
						if(strike==1)
						{
							
							dir2 = (maincam.transform.position - transform.position).normalized;
							transform.rigidbody.AddForce(dir2 * 22);
						
						}else{
							transform.rigidbody.AddForce(-dir2 * 220);
							
						}
					}
					// A strike at under 2 units fires once per rearm: sound, 20 frames of player
					// push, 0.9 blur, and pulse up by 1.5.
					if(distance<2)
					{
						if(strike==1)
						{
							shiver.pitch = 2 ;
							hit.enabled =true;
							hit.Play();
						
							pushplayer=20;
						
							camblur.blurAmount = 0.9f;
							camblur.enabled= true;
							strike = 0;
						
							chapter2pulse.pulse+=1.5f;
							if(MobileBloom.agonyTint < 0.1f)
								{
									MobileBloom.agonyTint = 1;
								}
						}
					}else {
					
						if(maincam.transform.position.y-0.5f>transform.position.y)
							{
					 			transform.rigidbody.AddForce(new Vector3(0,15,0));
						 	}
					}
			
			
			}
	
		}
	}
	
	/// <summary>
	/// Spawns the blood prefab, counts one of the five hits that kill, and starts the recoil.
	/// </summary>
	public virtual void Zombiehit()
	{
		//instanciate blood
			 Transform newWaterPart = null;
           	 newWaterPart = (Transform)Instantiate(waterpart, transform.position, transform.rotation);
           
			killhits++;
			bullethit=2;
			print("hittthhhh");
			
	}
}
