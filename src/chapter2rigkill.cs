using UnityEngine;
using System;
/// <summary>
/// A body with gravity counts down to removal: its collider is off at frame 100 and the object is
/// destroyed at 120. A body without gravity is kept asleep.
/// </summary>
[Serializable]
public class chapter2rigkill : MonoBehaviour {
	
	public int kill;
	
	public int Aoff;
	public int AT;
	
	void OnBecameVisible()
	{
		enabled = (true);
		Aoff = 0;
		AT = 0;
	}
	
	/// <summary>
	/// After becoming invisible, the script disables itself 150 frames later unless it is seen again.
	/// </summary>
	void OnBecameInvisible()
	{
		Aoff = 1;
	}
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		if (GetComponent<Rigidbody>() == null)
		{
		
		}
		else
		{
			if (GetComponent<Rigidbody>().useGravity == true)
				kill++;
			else
				GetComponent<Rigidbody>().Sleep();
		
			if (kill == 100)
				GetComponent<Collider>().enabled = false;
		
			if (kill == 120)
				Destroy(gameObject);
	
		}
	
		if (Aoff == 1)
		{
			AT++;
			if (AT == 150)
			{
			AT = 0;
			Aoff = 0;
			enabled = false;
			}
		}
	}
}
