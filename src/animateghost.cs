/*
 * Jitters the material's _noise texture offset horizontally each frame, using an x rolled the
 * frame before as a random fraction of speed.
 */
using UnityEngine;

[System.Serializable]
public class animateghost : MonoBehaviour 
{
	
	public float x = 0.0F;
	public float y = 0.0F;
	public float speed = 0.0F;	

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		  Vector2 mycoords = new Vector2(x, 0);
		  x = speed * Random.value;
		  y = y + speed ;
		  renderer.material.SetTextureOffset ("_noise", mycoords);

	}
	
}
	// end of animateghost
