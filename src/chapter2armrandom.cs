/*
 * Swings an arm toward randomly jittered target rotations and throws the player back when they
 * touch it.
 */
using UnityEngine;

[System.Serializable]
public class chapter2armrandom : MonoBehaviour 
{
	
	public bool waiting = false;	
	public float t = 0.0F;
    public int t2 = 0;
    public Vector3 randomPosition = new Vector3();
    public Quaternion randomRotation = new Quaternion();
    public float moveDelay = 0.0F;
    public CharacterMotor charMotor;
	public Vector3 dir = new Vector3();
	public Vector3 dir2 = new Vector3();
	public Transform APlayer;
	public AudioSource slap;
	public Quaternion deltaRotation = new Quaternion();

	public chapter2armrandom() {
		moveDelay = 0.1F;
	}

	/// <summary>
	/// FixedUpdate runs only while the component is enabled, so the arm moves only while a camera
	/// sees it.
	/// </summary>
	public virtual void OnBecameVisible()
	{
	    enabled = true; 
	}

	public virtual void OnBecameInvisible()
	{
	    enabled = false; 
	}

	public virtual void Start()
	{
		charMotor = (CharacterMotor) APlayer.GetComponent(typeof(CharacterMotor));
	}

	/// <summary>
	/// On touching APlayer it sets the bloom tint, plays the slap, and launches the player away
	/// from the arm at 200 times the direction, scaled per axis by dir2. It also bumps
	/// chapter2pulse.pulse.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other2)
	{
		if (other2.collider.name == "APlayer")
		{
			MobileBloom.agonyTint = 1;
			slap.Play();
			dir = (APlayer.transform.position - transform.position).normalized;
			dir = Vector3.Scale(dir, dir2);
			charMotor.SetVelocity(dir * 200);
			chapter2pulse.pulse = chapter2pulse.pulse + 1;
		} 
	}

    public virtual void FixedUpdate()
    {
     // Once chapter2checkscript.end is 1, the arm is moved to y = -100 on every fixed step.
     if (chapter2checkscript.end == 1)
     {
      transform.position = new Vector3(transform.position.x, -100, transform.position.z);
     }
     // t gains 0 to 1 per fixed step, so a new target is picked about every 50 steps; in between,
     // the rigidbody eases toward it.
     t = t + Random.value;
     if (t > 25){LerpCube();t= 0;}
     else{
     deltaRotation = Quaternion.Lerp(rigidbody.rotation, randomRotation, Time.deltaTime * 1);
     rigidbody.MoveRotation(deltaRotation);
     }
    }

    public virtual void LerpCube()
    {
     t2++;
     // Every 8th pick uses the base rotation (3, -2, 1, 1) exactly; the others vary each component
     // by up to 0.2.
     if (t2 == 8){randomRotation = new Quaternion(3,-2,1,1);t2=0;} else
     randomRotation = new Quaternion(3 + Random.Range(0.2F, -0.2F), -2 + Random.Range(0.2F, -0.2F),1 + Random.Range(0.2F, -0.2F),1 + Random.Range(0.2F, -0.2F));
    }	
	
}
	// end of chapter2armrandom
