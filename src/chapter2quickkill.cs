using UnityEngine;
using System;
/// <summary>
/// Destroys its object once more than killtime frames have passed.
/// </summary>
[Serializable]
public class chapter2quickkill : MonoBehaviour
{
   	public int t;
   	public int killtime;
   	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update()
	{
		t++;
		if (t > killtime)
			Destroy(gameObject);
	}
}
