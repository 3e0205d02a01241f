/*
 * Unlocks once eight dial transforms match a fixed pattern of local y angles, each tested as above
 * or below 200 degrees. It then plays audio1 once and slides draw along local x by 0.01 per frame,
 * and removes this component when draw passes 1.25.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2rotateactive : MonoBehaviour {
	
	
	public Transform b1;
	public Transform b2;
	public Transform b3;
	public Transform b4;
	public int once;
	public Transform b5;
	public Transform b6;
	public Transform b7;
	public Transform b8;
	public float rot;
	public int unlock;
	public Transform draw;
	
	public AudioSource audio1;
	
	public int Aoff;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	void OnBecameVisible()
	{
		enabled = (true);
		Aoff = 0;
	}
	
	void OnBecameInvisible()
	{
		Aoff = 1;
	}
	
	public void Update () {
		// Aoff counts up from 1 once the object is invisible, so the script disables itself after
		// about 300 frames. Being seen again resets the count to 0.
		if (Aoff > 0)
			Aoff++;
		if (Aoff > 300)
			enabled = false;
		
		rot = b1.localEulerAngles.y;
		
	if (b1.localEulerAngles.y > 200)
	if (b2.localEulerAngles.y < 200)
	if (b3.localEulerAngles.y > 200)
	if (b4.localEulerAngles.y > 200)
	if (b5.localEulerAngles.y < 200)
	if (b6.localEulerAngles.y > 200)
	if (b7.localEulerAngles.y < 200)
	if (b8.localEulerAngles.y < 200)
	{
		unlock = 1;
		if (once == 0)
		{
			audio1.enabled = true;
			audio1.Play();
			once = 1;
		}
	}
	
	if ( unlock == 1)
		{
		Vector3 currPos = draw.localPosition;
		currPos.x += 0.01f;
		draw.localPosition = currPos;
		}
	
	if (draw.localPosition.x > 1.25f)
		Destroy(this);
	
	}
}
