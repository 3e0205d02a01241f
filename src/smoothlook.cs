/*
 * Rotates this transform from single-finger drags. Yaw and pitch are smoothed by averaging the
 * accumulated angles over recent frames, and sensitivity drops while the transform aims at an
 * object tagged "bad" within range. The C and V keys switch between two cameras. The smoothed
 * angles are applied about the up and left axes on top of the starting local rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class smoothlook : MonoBehaviour
{
	public float sensitivityX = 4f;

	public float sensitivityY = 4f;

	public float defaultSensX = 4f;

	public float defaultSensY = 4f;

	public float aimSensitivityX = 1f;

	public float aimSensitivityY = 1f;

	public float rotAverageYi;

	public float rotAverageXi;

	public float xd;

	public float yd;

	public float xm;

	public float ym;

	public int dd;

	public float minimumY = -60f;

	public float maximumY = 60f;

	public int aimFarthestPoint = 100;

	public int aimNearestPoint = 15;

	public int frameCounterX = 20;

	public int frameCounterY = 20;

	private UnityScript.Lang.Array rotArrayX = new UnityScript.Lang.Array();

	private UnityScript.Lang.Array rotArrayY = new UnityScript.Lang.Array();

	private float rotationX;

	private float rotationY;

	private Quaternion xQuaternion;

	private Quaternion yQuaternion;

	private Quaternion originalRotation;

	public Camera camera1;

	public Camera camera2;

	public virtual void Start()
	{
		Screen.lockCursor = false;
		if (rigidbody)
		{
			rigidbody.freezeRotation = false;
		}
		originalRotation = transform.localRotation;
	}

	public virtual void Update()
	{
		if (UnityEngine.Input.GetKeyDown(KeyCode.C))
		{
			camera1.camera.enabled = true;
			camera2.camera.enabled = false;
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.V))
		{
			camera1.camera.enabled = false;
			camera2.camera.enabled = true;
		}
		RaycastHit hitInfo;
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		// A hit on a "bad" object between aimNearestPoint and aimFarthestPoint (15 to 100 by
		// default) uses the aim sensitivities. Any other hit, or no hit, restores the defaults.
		if (Physics.Raycast(transform.position, direction, out hitInfo, aimFarthestPoint))
		{
			if (hitInfo.collider.gameObject.tag == "bad" && !(hitInfo.distance < (float)aimNearestPoint))
			{
				sensitivityX = aimSensitivityX;
				sensitivityY = aimSensitivityY;
			}
			else
			{
				sensitivityX = defaultSensX;
				sensitivityY = defaultSensY;
			}
		}
		else
		{
			sensitivityX = defaultSensX;
			sensitivityY = defaultSensY;
		}
		float averageX = 0f;
		int touchCount = 0;
		foreach (Touch touch in UnityEngine.Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				touchCount++;
			}
		}
		if (touchCount >= 1 && UnityEngine.Input.touches[0].phase == TouchPhase.Moved)
		{
			rotationX += UnityEngine.Input.touches[0].deltaPosition.x * sensitivityX * Time.deltaTime;
		}
		// Writing at index length appends a value. Once the length reaches frameCounterX (20), the
		// oldest value is dropped, so the average covers at most 19 frames and the list is never
		// empty at the division.
		rotArrayX[rotArrayX.length] = rotationX;
		if (rotArrayX.length >= frameCounterX)
		{
			rotArrayX.RemoveAt(0);
		}
		for (int i = 0; i < rotArrayX.length; i++)
		{
			rotAverageXi = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(rotArrayX[i]);
			averageX += rotAverageXi;
		}
		averageX /= (float)rotArrayX.length;
		float averageY = 0f;
		if (touchCount >= 1 && UnityEngine.Input.touches[0].phase == TouchPhase.Moved)
		{
			rotationY += UnityEngine.Input.touches[0].deltaPosition.y * sensitivityY * Time.deltaTime;
		}
		rotArrayY[rotArrayY.length] = rotationY;
		if (rotArrayY.length >= frameCounterY)
		{
			rotArrayY.RemoveAt(0);
		}
		for (int j = 0; j < rotArrayY.length; j++)
		{
			rotAverageYi = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(rotArrayY[j]);
			averageY += rotAverageYi;
		}
		averageY /= (float)rotArrayY.length;
		// dd re-arms when all fingers lift. The first two-finger frame afterwards records the
		// second finger's position.
		if (touchCount == 0)
		{
			dd = 1;
		}
		if (touchCount == 2 && dd == 1)
		{
			xd = UnityEngine.Input.touches[1].position.x;
			yd = UnityEngine.Input.touches[1].position.y;
			dd = 0;
		}
		xQuaternion = Quaternion.AngleAxis(averageX, Vector3.up);
		yQuaternion = Quaternion.AngleAxis(averageY, Vector3.left);
		// Yaw is applied before pitch, so pitch turns about the already-yawed left axis.
		transform.localRotation = originalRotation * xQuaternion * yQuaternion;
	}
}
