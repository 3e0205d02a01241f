/*
 * Plays step sounds matched to the surface the player is on, at a rate tied to the player's speed.
 * Each frame Update reads the surface code and speed from CharacterMotor statics and enables that
 * surface's sources. Once the accumulator a passes 100, it plays the next source in a fixed order
 * at a random pitch and zeroes a. The speed band then decides how fast a refills.
 */
using UnityEngine;

[System.Serializable]
public class Walkingaudio : MonoBehaviour 
{
	
	public AudioSource audio1;
	public AudioSource audio2;
	public AudioSource f1;
	public AudioSource f2;
	public AudioSource f3;
	public AudioSource f4;
	public AudioSource fw1;
	public AudioSource fw2;
	public AudioSource fw3;
	public AudioSource fw4;
	public AudioSource s1;
	public AudioSource s2;
	public AudioSource s3;
	/// <summary>
	/// Copied from CharacterMotor.vel each frame; its band sets how fast a refills.
	/// </summary>
	public float step = 0.0F;
	public Transform movetest;
	/// <summary>
	/// Pitch spread: each played step gets lv plus 0 to rv, so with the Start values it falls
	/// between 0.95 and 1.20.
	/// </summary>
	public float rv = 0.0F;	
	public float lv = 0.0F;
	public int wood = 0;
	public float a = 0.0F;
	/// <summary>
	/// Index into the play order, shared by all three surface branches, so it carries over when the
	/// surface changes.
	/// </summary>
	public int b = 0;

	public virtual void Start()
	{
		Application.targetFrameRate = 60;
		rv = 0.25F;
		lv = 0.95F;
	}

	public virtual void Update()
	{
		  wood = CharacterMotor.outside;  
		  step = CharacterMotor.vel;


		  // Exact float compare; unless it holds, nothing plays and a stops refilling.
		  if (simplelook.speed == 0.05f && chapter2followplayer.dead == 0)
		  {
			// Surface codes 0 and 2 use f1 to f4, code 3 uses s1 to s3, and any other value uses
			// fw1 to fw4.
			if (wood == 0 || wood == 2)
			{
				f1.enabled = true;
				f2.enabled = true;
				f3.enabled = true;
				f4.enabled = true;
				if (!(a <= 100))
				{	
				       if (b == 0)
				       {
					    f1.Play();
				            f1.pitch = lv + Random.value * rv;	
				       }
				       if (b == 1)
				       {
					    f2.Play();
				            f2.pitch = lv + Random.value * rv;	
					    // At index 1 the other surfaces' sources are disabled, silencing sounds
					    // left over after a surface change.
					    s1.enabled = false;
					    s2.enabled = false;
					    s3.enabled = false;	
						fw1.enabled = false;
						fw2.enabled = false;
						fw3.enabled = false;
						fw4.enabled = false;		
				       }
					   if (b == 2)
				       {
					    f3.Play();
				            f3.pitch = lv + Random.value * rv;	
				       }
				       if (b == 3)
				       {
					    f4.Play();
				            f4.pitch = lv + Random.value * rv;	
				       }
					   	   
					   if (b == 4)
				       {
					    f1.Play();
				            f1.pitch = lv + Random.value * rv;	
				       }
					   if (b == 5)
				       {
					    f4.Play();
				            f4.pitch = lv + Random.value * rv;	
				       }
					   if (b == 6)
				       {
					    f3.Play();
				            f3.pitch = lv + Random.value * rv;	
				       }
				       if (b == 7)
				       {
					    f2.Play();
				            f2.pitch = lv + Random.value * rv;	    
					    // Resetting to 0 before the b++ below leaves b at 1, so after the first
					    // pass the order repeats as f2, f3, f4, f1, f4, f3, f2 and index 0 is not
					    // reused.
					    b = 0;
				       }
					   
						
			       	   b++;
				    a = 0;
			     }
			
			}
			else
			{
		
			    if (wood == 3)
			    {	
				s1.enabled = true;
				s2.enabled = true;
				s3.enabled = true;
				if (!(a <= 100))
				{	
				       if (b == 0)
				       {
					    s1.Play();
				            s1.pitch = lv + Random.value * rv;	
				       }
				       if (b == 1)
				       {
					    s2.Play();
				            s2.pitch = lv + Random.value * rv;	
					    f1.enabled = false;
					    f2.enabled = false;
					    f3.enabled = false;	
						f4.enabled = false;
						fw1.enabled = false;
						fw2.enabled = false;
						fw3.enabled = false;
						fw4.enabled = false;		
				       }
					   if (b == 2)
				       {
					    s3.Play();
				            s3.pitch = lv + Random.value * rv;	
				       }
				       if (b == 3)
				       {
					    s2.Play();
				            s2.pitch = lv + Random.value * rv;	
				       }
					   	   
					   if (b == 4)
				       {
					    s1.Play();
				            s1.pitch = lv + Random.value * rv;	
				       }
					   // Using >= also wraps an index of 5 to 7 carried over from another surface;
					   // the repeating order here is s2, s3, s2, s1, s3.
					   if (b >= 5)
				       {
					    s3.Play();
				            s3.pitch = lv + Random.value * rv;	    
					    b = 0;
				       }
					   
						
			       	       b++;
				       a = 0;
			      }
			    }
			    else
			    {

				fw1.enabled = true;
				fw2.enabled = true;
				fw3.enabled = true;	
				fw4.enabled = true;
				if (!(a <= 100))
				{	
				       if (b == 0)
				       {
					    fw1.Play();
				            fw1.pitch = lv + Random.value * rv;	
				       }
				       if (b == 1)
				       {
					    fw2.Play();
				            fw2.pitch = lv + Random.value * rv;	
						s1.enabled = false;
					    s2.enabled = false;
					    s3.enabled = false;	
						f1.enabled = false;
						f2.enabled = false;
						f3.enabled = false;
						f4.enabled = false;	
				       }
					   if (b == 2)
				       {
					    fw3.Play();
				            fw3.pitch = lv + Random.value * rv;	
				       }
				       if (b == 3)
				       {
					    fw4.Play();
				            fw4.pitch = lv + Random.value * rv;	
				       }
					   	   
					   if (b == 4)
				       {
					    fw1.Play();
				            fw1.pitch = lv + Random.value * rv;	
				       }
					   if (b == 5)
				       {
					    fw4.Play();
				            fw4.pitch = lv + Random.value * rv;	
				       }
					   if (b == 6)
				       {
					    fw3.Play();
				            fw3.pitch = lv + Random.value * rv;	
				       }
				       if (b == 7)
				       {
					    fw2.Play();
				            fw2.pitch = lv + Random.value * rv;	    
					    b = 0;
				       }
					   
						
			       	   b++;
				    a = 0;
			     }			    
		  }
	}

     
	 // The speed bands are open: between 1 and 2 adds 50 per second (a step every 2 s), 2 to 4
	 // adds 100, 4 to 8 adds 200, and above 8 adds 300 (about every 0.33 s). A speed of exactly 2,
	 // 4 or 8, or of 1 and below, adds nothing.
	 if (!(step <= 1F)  && ! (step >= 2F))
	 {
	 a = a + (Time.deltaTime * 50);
	 }
	 	 
	 
     if (!(step <= 2F) && ! (step >= 4F))
	 {
	 a = a + (Time.deltaTime * 100);
	 }


     if (!(step <= 4F) && ! (step >= 8F))
	 {
	 a = a + (Time.deltaTime * 200);
	 }


     if (!(step <= 8F))
	 {
	 a = a + (Time.deltaTime * 300);
	 }
	}}
	
}
	// end of Walkingaudio
