using System;
using UnityEngine;

[Serializable]
public class followcloud : MonoBehaviour
{
	public Transform targetTransform;

	private Transform thisTransform;

	// Use this for initialization
	public  virtual void Start()
	{
		thisTransform = transform;
	}
	
	// Update is called once per frame
	public  virtual void Update()
	{
		// Copies position only, every frame; the target's rotation and scale are ignored.
		thisTransform.position = targetTransform.position;
	}
}
