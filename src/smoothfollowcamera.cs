/*
 * Each physics step moves this transform toward the target's position plus its rotated offset, and
 * slerps its rotation toward the target's. With moveSpeed 1, the position snaps.
 */
using System;
using UnityEngine;

[Serializable]
public class smoothfollowcamera : MonoBehaviour
{
	public Transform target;

	public Vector3 offset = -Vector3.forward;

	public float moveSpeed = 1f;

	public float rotSpeed = 360f;

	public float storey;

	public virtual void FixedUpdate()
	{
		Vector3 b = target.position + target.rotation * offset;
		transform.position = Vector3.Lerp(transform.position, b, moveSpeed);
		transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, Time.deltaTime * rotSpeed);
	}
}
