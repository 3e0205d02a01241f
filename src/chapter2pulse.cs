/*
 * Drives a scrolling pulse strip whose scroll speed, tiling and emission color follow a shared
 * static pulse value. It plays a heartbeat at a rate tied to that value, and runs a timed death
 * sequence once pulse passes 3.8. Other scripts can read pulse and dead. While CharacterMotor.die
 * is 1 the pulse climbs, and the death sequence ends by clearing those statics and reloading the
 * current scene.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2pulse : MonoBehaviour
{
	public float scrollSpeed = 0.5f;
	public float scrollSpeed2 = 0.5f;
	public float offset;
	
	/// <summary>
	/// Shared by every instance and clamped each frame to 1..9, so a starting value of 0 becomes 1
	/// on the first Update.
	/// </summary>
	public static float pulse;
	public AudioSource heart;
	public AudioSource deadpulse;
	public float pt;
	public float setpulse;
	public int setlow;
	public int setmid;
	public int sethigh;
	public static int dead;
	public int deadtimer;
	public Transform headcamera;
	public Transform torch;
	public Transform deadlook;
	public GameObject arms;
	public Vector3 finallook;
	public Color colorStart;
	public Color colorEnd;
	public Color fcolorStart;
	public Color fcolorEnd;
	public GameObject ap;
	
	// Use this for initialization
	public void Start()
	{
		// These are the sky tint and fog colors that the death sequence later blends away from.
		colorStart = new Color32(127, 127, 127, 255);
		colorEnd = new Color32(173, 119, 119, 255);
		fcolorStart = new Color32(31, 31, 31, 255);
		fcolorEnd = new Color32(74, 25, 25, 255);
		RenderSettings.skybox.SetColor("_Tint", colorStart);
		RenderSettings.fogColor = fcolorStart;
	}
	
	// Update is called once per frame
	public void Update()
	{
		if (CharacterMotor.die == 1)
			pulse += 0.02f;
	
		offset += setpulse;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0);
	
		// While dying, the net change is +0.019 per frame, so pulse climbs from 1 past 3.8 in
		// about 148 frames; otherwise it drifts down by 0.001 per frame.
		pulse -= 0.001f;
	
		pulse = Mathf.Clamp(pulse, 1, 9);
	
		// The set flags make each band's material change run only once on entry. A pulse of
		// exactly 2 or 3 matches no band and keeps the previous look.
		if (pulse > 3 && sethigh == 0)//red
		{
			setpulse = 0.08f;
            GetComponent<Renderer>().material.mainTextureScale = new Vector2(3, GetComponent<Renderer>().material.mainTextureScale.y);
			GetComponent<Renderer>().material.SetColor("_Emission", new Color32(250, 22, 22, 255));
			sethigh = 1;
			setmid = 0;
			setlow = 0;
		}
	
		if (pulse > 3.8f)
			dead = 1;
	
	
		if (pulse > 2 && pulse < 3 && setmid == 0) //orange
		{
            GetComponent<Renderer>().material.mainTextureScale = new Vector2(2, GetComponent<Renderer>().material.mainTextureScale.y);
			setpulse = 0.04f;
			GetComponent<Renderer>().material.SetColor("_Emission", new Color32(250, 127, 28, 255));
			setmid = 1;
			sethigh = 0;
			setlow = 0;
		}
	
	
		if (pulse < 2 && setlow == 0) //blue
		{
			setpulse = 0.02f;
            GetComponent<Renderer>().material.mainTextureScale = new Vector2(1, GetComponent<Renderer>().material.mainTextureScale.y);
			GetComponent<Renderer>().material.SetColor("_Emission", new Color32(18, 90, 95, 255));
			setlow = 1;
			setmid = 0;
			sethigh = 0;
		}
	
		if (pulse > 1.1f)
		{
			// pt grows by pulse each frame, so at pulse 2 a beat comes roughly every 26 frames,
			// and at pulse 3 every 17.
			if (pt > 50)
			{
				if (heart.isPlaying == false)
				{
					heart.Play();
					pt = 0;
				}
			}
		
			pt += pulse;
		
		}
	
		if (dead == 1)
		{
			CharacterMotor a = null;
			ap = GameObject.Find("APlayer");
	
			a = (CharacterMotor)ap.gameObject.GetComponent(typeof(CharacterMotor));
		
		
			deadtimer++;
			CharacterMotor.bt = 0;
		
			// lerpo reaches 1 at deadtimer 200, the frame the scene reloads, so fog and sky finish
			// blending right at the end.
			float lerpo = deadtimer * 0.005f;
		
			RenderSettings.fogColor = Color.Lerp(fcolorStart, fcolorEnd, lerpo);
			RenderSettings.skybox.SetColor("_Tint", Color.Lerp(colorStart, colorEnd, lerpo));
		
			// One-time actions for the first frame of the death sequence.
			if (deadtimer == 1)
			{
				heart.pitch = 0;
				deadpulse.Play();
				GetComponent<Renderer>().material.mainTextureScale = new Vector2(10, GetComponent<Renderer>().material.mainTextureScale.y);
				chapter2start.startmenulive = 1;
				Vector3 newVelocity = new Vector3(0.051f, 0, 0.051f);
				a.SetVelocity(newVelocity * 1);
			}
		
			if (deadtimer >= 50)
				ap.GetComponent<Rigidbody>().angularDrag = 5;
		
		
			if (deadtimer == 190)
			{
				GameObject c = GameObject.Find("RecCube");
				Vector3 currPos = c.transform.position;
				currPos.y = 0;
				c.transform.position = currPos;
			}
		
			// Static fields keep their values across a scene reload, so dead, pulse and the other
			// shared flags are cleared before it.
			if (deadtimer >= 200)
			{
				PlayerPrefs.SetInt("load", 1);
		
				chapter2start.firstrun = 2;
				dead = 0;
				pulse = 0;
				CharacterMotor.die = 0;
				chapter2start.startmenulive = 0;
				CharacterMotor.bt = 200;
				simplelook.resset = 1;
				PlayerPrefs.SetInt("load", 1);
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
