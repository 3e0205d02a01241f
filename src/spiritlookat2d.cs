/*
 * Turns this object to face the player every frame, but only while a camera sees it, because the
 * visibility callbacks switch the component on and off.
 */
using System;
using UnityEngine;

[Serializable]
public class spiritlookat2d : MonoBehaviour
{
	public Transform player;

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
	}

	public virtual void Update()
	{
		transform.LookAt(new Vector3(player.position.x, player.position.y, player.position.z));
	}
}
