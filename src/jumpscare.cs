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
			// Each frame space is held, tilt 20 degrees until local x is 280 or less; Unity
			// reports euler angles in 0..360.
			if (!(((Component)this).transform.localEulerAngles.x <= 280)) ((Component)this).transform.Rotate(20, 0, 0);
		}
		else
		{
			// When space is released, snap back to the fixed rest pose 359, 359, 180, one axis at
			// a time.
			int num = 359;
			Vector3 vector = ((Component)this).transform.localEulerAngles;
			float x;
			vector.x = x = num;
			Vector3 vector2;
			((Component)this).transform.localEulerAngles = vector2 = vector;
			int num2 = 359;
			Vector3 vector3 = ((Component)this).transform.localEulerAngles;
			float y;
			vector3.y = y = num2;
			Vector3 vector4;
			((Component)this).transform.localEulerAngles = vector4 = vector3;
			int num3 = 180;
			Vector3 vector5 = ((Component)this).transform.localEulerAngles;
			float z;
			vector5.z = z = num3;
			Vector3 vector6;
			((Component)this).transform.localEulerAngles = vector6 = vector5;
		}
	}
}
