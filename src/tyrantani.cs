/*
 * Plays the idle animation, stopping any others, and loops it; Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class tyrantani : MonoBehaviour
{
	public virtual void Start()
	{
		animation.Play("idle", UnityEngine.PlayMode.StopAll);
		animation.wrapMode = UnityEngine.WrapMode.Loop;
	}

	public virtual void Update()
	{
	}
}
