/*
 * Fades a storm loop toward about 0.3 when CharacterMotor.outside is 0, or toward 0.98 otherwise.
 * Main music runs on a 1000-frame cycle: it fades out from 800 to 900, picks a new random pitch at
 * 900, then fades back in. A nonzero static shock jumps the timer to 900, and the matching shock
 * sound plays on that frame.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2soundcycle : MonoBehaviour {
	
	public AudioSource mainsound;
	public AudioSource shock2;
	public AudioSource shock3;
	public AudioSource shock4;
	public AudioSource stormsound;
	
	public static int soundtimer;
	public static int shock;
	public static float localmusiclevel;
	
	public int stl;
	public int st;
	
	public float levle;
	
	public int myshock;
	
	public float rand;
	
	// Use this for initialization
	public void Start ()
	{
		localmusiclevel = 0.8f;
		mainsound.volume = 0;
		stormsound.volume = 0;
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
		if (CharacterMotor.outside == 0)
		{
		if (stormsound.volume < 0.285f)
		stormsound.volume = stormsound.volume + 0.005f;
		
		if (stormsound.volume > 0.3f)
		stormsound.volume = stormsound.volume - 0.005f;
		}
		else
		{
		if (stormsound.volume < 0.98f)
		stormsound.volume = stormsound.volume + 0.005f;
		}
		
		// Shock sources are switched off as soon as they finish, so only one triggered at frame
		// 900 is enabled.
		if (shock2.isPlaying == false)
			shock2.enabled = false;
		
		if (shock3.isPlaying == false)
			shock3.enabled = false;
		
		if (shock4.isPlaying == false)
			shock4.enabled = false;
	
		soundtimer++;
	
		myshock = shock;
	
		if (shock > 0)
		if (st == 0)
		{
		soundtimer = 900;
		st = 1;
		}
	
		chapter2checkscript.musicstart = 1;
		stl = soundtimer;
	
		if (chapter2checkscript.musicstart == 1)
		{
			if (mainsound.isPlaying == false)
			{
			mainsound.enabled = true;
			mainsound.Play();
			}
		
		if (localmusiclevel > 0.8f)
			localmusiclevel = localmusiclevel - 0.001f;
		
		if (soundtimer > 800 && soundtimer < 900)
		mainsound.volume = mainsound.volume - 0.01f;

		
		if (soundtimer == 900)
		{
		// Abs gives 0 to 0.85. Adding 0.1 with a floor of 0.3 gives 0.3 to 0.95, and the clamp by
		// localmusiclevel (0.8) then caps it. Example: a value of 0.9 gives 0.68, then 0.78.
		rand = Mathf.Abs( ( UnityEngine.Random.value - 0.5f ) * 1.7f );
		
			if (rand > 0)
			{
			rand = rand + 0.1f; 
			if (rand < 0.3f)
				rand = 0.3f;
			}
			else
			{
				rand = rand -0.2f;
				if (rand > -0.35f)
					rand = -0.35f;
			}
		
		mainsound.pitch = Mathf.Clamp(rand, -localmusiclevel, localmusiclevel);
		
		
		if (shock == 2)
		{
			shock2.enabled = true;
			shock2.Play();
		}
			
		if (shock == 3)
		{
		
			shock3.enabled = true;
			shock3.Play();
		}
		
		
		if (shock == 4)
		{
		
			shock4.enabled = true;
			shock4.Play();
		}
		
		// Clearing shock here makes each shock play only once per trigger.
		st = 0;
		shock = 0;
		}
			
		if (soundtimer > 900)
		mainsound.volume = mainsound.volume + 0.01f;
			
		if (soundtimer > 1000)
			soundtimer = 0;
		}
		else
			mainsound.enabled = false;
	
		levle = localmusiclevel;
	}
}
