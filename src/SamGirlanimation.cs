/*
 * Shows a scared look while the shared static flag animationscare is 1, by setting the Animator's
 * scare parameter and swapping the nice face for the bad face, teeth and bag. A frame counter
 * periodically clears the flag and restores the normal look.
 */
using System;
using UnityEngine;

[Serializable]
public class SamGirlanimation : MonoBehaviour
{
	public Animator animator;

	public GameObject niceface;

	public GameObject badface;

	public GameObject badteeth;

	public GameObject badbag;

	public int FrameCounter;

	[NonSerialized]
	public  static int animationscare;

	public  virtual void Start()
	{
		animator = (Animator)GetComponent("Animator");
		niceface.renderer.enabled = true;
		badface.renderer.enabled = false;
		badteeth.renderer.enabled = false;
		badbag.renderer.enabled = false;
	}

	public  virtual void Update()
	{
		if (animationscare == 1)
		{
			animator.SetFloat("scare", 1f);
			niceface.renderer.enabled = false;
			badface.renderer.enabled = true;
			badteeth.renderer.enabled = true;
			badbag.renderer.enabled = true;
		}
		else
		{
			animator.SetFloat("scare", 0f);
		}
		// The counter runs every frame and is not reset when a scare starts, so how long a scare
		// lasts depends on where the counter stood.
		if (FrameCounter > 120)
		{
			animationscare = 0;
			FrameCounter = 0;
			niceface.renderer.enabled = true;
			badface.renderer.enabled = false;
			badteeth.renderer.enabled = false;
			badbag.renderer.enabled = false;
		}
		FrameCounter = FrameCounter + 1;
	}
}
