/*
 * Scrolls the main texture diagonally at scrollSpeed units per second, 0.5 by default. The offset
 * comes from Time.time, and Update runs only while a camera sees the renderer.
 */
using UnityEngine;

[System.Serializable]
public class animatetexture : MonoBehaviour 
{
	
	public float scrollSpeed = 0.0F;	

	public animatetexture() {
		scrollSpeed = 0.5F;
	}

	public virtual void OnBecameVisible()
	{
	    enabled = true; 
	}

	public virtual void OnBecameInvisible()
	{
	    enabled = false; 
	}

	public virtual void Update()
	{

	 float offset = Time.time * scrollSpeed;
     renderer.material.mainTextureOffset = new Vector2 (offset*1, offset*1);

	}
	
} // end of animatetexture
