/*
 * Destroys its own object 40 frames after it appears by counting life down in each Update.
 */
using System;
using UnityEngine;

[Serializable]
public class killbullet : MonoBehaviour
{
	public int life;

	public virtual void Start()
	{
		life = 40;
	}

	public virtual void Awake()
	{
		life = 40;
	}

	public virtual void Update()
	{
		life--;
		if (life <= 0) UnityEngine.Object.Destroy(gameObject);
	}
}
