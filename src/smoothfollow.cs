/*
 * Keeps this transform on the target's position and turns it toward the target's rotation, then
 * plays splash effects when it crosses y = 0. While chapter2followplayer.dead is 0 and quality is
 * not low, it slerps straight toward the target when CharacterMotor.bt is below 100 and not 50.
 * Otherwise it slerps toward a component-wise average of the last five sampled target rotations.
 * On low quality, it instead parents itself to the target once.
 */
using System;
using UnityEngine;

[Serializable]
public class smoothfollow : MonoBehaviour
{
	public Transform target;

	public Vector3 offset = -Vector3.forward;

	public float moveSpeed = 1f;

	public float rotSpeed = 360f;

	public float storey;

	public float rotspeedlive;

	public int see;

	public int once;

	public int t;

	public GameObject sphere;

	public AudioSource splash;

	public AudioSource splash2;

	public int once1;

	public int once2;

	public float angle;

	public float anglespeed;

	public Quaternion v1;

	public Quaternion v2;

	public Quaternion v3;

	public Quaternion v4;

	public Quaternion v5;

	public Quaternion v6;

	public Quaternion v7;

	public Quaternion v8;

	public Quaternion v9;

	public Quaternion v10;

	public Quaternion v11;

	public Quaternion v12;

	public Quaternion v13;

	public Quaternion v14;

	public Quaternion v15;

	public Quaternion v16;

	public Quaternion v17;

	public Quaternion v18;

	public Quaternion v19;

	public Quaternion v20;

	public float deltatemp1;

	public float deltatemp2;

	public float deltatemp3;

	public float deltatemp4;

	public float deltatemp5;

	public int ta;

	public Quaternion result;

	public Quaternion tempresult;

	public float deltatemp;

	public virtual void Start()
	{
		once2 = 1;
	}

	public virtual void OnDisable()
	{
		once = 0;
	}

	public virtual void Update()
	{
		if (chapter2followplayer.dead == 0)
		{
			if (MenuQuality.qualitylow != 1 && MenuQuality.qualitylow != 3)
			{
				// A faster turn in simplelook raises the rate. With rotSpeed 360, sensel 1 and
				// turndelta 11, the rate is 382, and at 60 fps the Slerp factor is about 14. Slerp
				// clamps that to 1, so the rotation snaps.
				rotspeedlive = rotSpeed + simplelook.sensel * 2f * Mathf.Abs(simplelook.turndelta);
				angle = Quaternion.Angle(transform.rotation, target.rotation);
				if (CharacterMotor.bt < 50)
				{
					transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, Time.deltaTime * rotspeedlive * 2.2f);
				}
				else if (CharacterMotor.bt > 50 && CharacterMotor.bt < 100)
				{
					transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, Time.deltaTime * rotspeedlive * 2.2f);
				}
				else
				{
					// tempresult is refreshed only here. In the other branches, the samples below
					// keep storing the last captured rotation.
					tempresult = target.rotation;
					transform.rotation = Quaternion.Slerp(transform.rotation, result, Time.deltaTime * anglespeed);
				}
				transform.position = target.position;
				// Starting from 0, t cycles from 0 to 4 and fills v1 to v5, the samples averaged
				// below. A starting value of 5 to 19 runs through its later slots until it wraps
				// to 0, after which only v1 to v5 are written.
				if (t == 0)
				{
					v1 = tempresult;
					t = 1;
				}
				else if (t == 1)
				{
					v2 = tempresult;
					t = 2;
				}
				else if (t == 2)
				{
					v3 = tempresult;
					t = 3;
				}
				else if (t == 3)
				{
					v4 = tempresult;
					t = 4;
				}
				else if (t == 4)
				{
					v5 = tempresult;
					t = 0;
				}
				else if (t == 5)
				{
					v6 = tempresult;
					t = 6;
				}
				else if (t == 6)
				{
					v7 = tempresult;
					t = 7;
				}
				else if (t == 7)
				{
					v8 = tempresult;
					t = 8;
				}
				else if (t == 8)
				{
					v9 = tempresult;
					t = 9;
				}
				else if (t == 9)
				{
					v10 = tempresult;
					t = 0;
				}
				else if (t == 10)
				{
					v11 = tempresult;
					t = 11;
				}
				else if (t == 11)
				{
					v12 = tempresult;
					t = 12;
				}
				else if (t == 12)
				{
					v13 = tempresult;
					t = 13;
				}
				else if (t == 13)
				{
					v14 = tempresult;
					t = 14;
				}
				else if (t == 14)
				{
					v15 = tempresult;
					t = 15;
				}
				else if (t == 15)
				{
					v16 = tempresult;
					t = 16;
				}
				else if (t == 16)
				{
					v17 = tempresult;
					t = 17;
				}
				else if (t == 17)
				{
					v18 = tempresult;
					t = 18;
				}
				else if (t == 18)
				{
					v19 = tempresult;
					t = 19;
				}
				else if (t == 19)
				{
					v20 = tempresult;
					t = 0;
				}
				// ta cycles from 0 to 4, so deltatemp is a five-frame moving average of
				// angle·anglespeed.
				if (ta == 0)
				{
					deltatemp1 = angle * anglespeed;
					ta = 1;
				}
				else if (ta == 1)
				{
					deltatemp2 = angle * anglespeed;
					ta = 2;
				}
				else if (ta == 2)
				{
					deltatemp3 = angle * anglespeed;
					ta = 3;
				}
				else if (ta == 3)
				{
					deltatemp4 = angle * anglespeed;
					ta = 4;
				}
				else if (ta == 4)
				{
					deltatemp5 = angle * anglespeed;
					ta = 0;
				}
				deltatemp = (deltatemp1 + deltatemp2 + deltatemp3 + deltatemp4 + deltatemp5) / 5f;
				// The five samples are averaged component by component, and Slerp is applied to that.
				result.x = (v1.x + v2.x + v3.x + v4.x + v5.x) / 5f;
				result.y = (v1.y + v2.y + v3.y + v4.y + v5.y) / 5f;
				result.z = (v1.z + v2.z + v3.z + v4.z + v5.z) / 5f;
				result.w = (v1.w + v2.w + v3.w + v4.w + v5.w) / 5f;
			}
			else if (once == 0)
			{
				transform.position = target.position;
				transform.parent = target;
				once = 1;
			}
		}
		// once1 and once2 alternate, so each crossing below or above y = 0 fires its effects a
		// single time. Both sounds play only when splash2 is enabled.
		if (!(transform.position.y >= 0.0))
		{
			if (once1 == 0)
			{
				sphere.active = true;
				once1 = 1;
				once2 = 0;
				if (splash2.enabled)
				{
					splash.Play();
				}
				MobileBloom.agonyTint = 1f;
			}
		}
		else if (once2 == 0)
		{
			sphere.active = false;
			once2 = 1;
			once1 = 0;
			if (splash2.enabled)
			{
				splash2.Play();
			}
		}
		// While below y = -10, this adds 1.5 to the pulse every frame.
		if (!(transform.position.y >= -10f))
		{
			chapter2pulse.pulse += 1.5f;
		}
	}
}
