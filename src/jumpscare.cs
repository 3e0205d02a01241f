/*
 * While space is held, the object tips 20 degrees a frame about x until its local x angle is 280
 * or less; on release it snaps back to a fixed pose.
 */
using System;
using UnityEngine;

[Serializable]
public class jumpscare : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (UnityEngine.Input.GetKey("space"))
		{
			if (!(transform.localEulerAngles.x <= 280)) transform.Rotate(20, 0, 0);
		}
		else
		{
			Vector3 angles = transform.localEulerAngles;
			angles.x = 359;
			transform.localEulerAngles = angles;
			angles = transform.localEulerAngles;
			angles.y = 359;
			transform.localEulerAngles = angles;
			angles = transform.localEulerAngles;
			angles.z = 180;
			transform.localEulerAngles = angles;
		}
	}
}
