using UnityEngine;
using System;
/// <summary>
/// Animates a tiled sprite sheet while visible; frames are picked from global time, so the
/// animation does not restart when the object is shown again.
/// </summary>
[Serializable]
public class chapter2spritesheet : MonoBehaviour {
	public int uvAnimationTileX = 24;//this is how many you can have lengt ways on a single sprite texture
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	
	void OnBecameVisible()
	{
		enabled = (true);
	}
	
	void OnBecameInvisible()
	{
		enabled = (false);
	}
	
	public void Start () {
		enabled = false;
	}
	
	// Update is called once per frame
	public void Update () {
		// Calculate index
		int index = (int)(Time.time * framesPerSecond);
		// repeat when exhausting all frames
		index = index % (uvAnimationTileX * uvAnimationTileY);
		
		// Size of every tile
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		// split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		// Example with 24 by 1 tiles at 10 fps: at t=3.5, index 35 wraps to 11, which gives a u
		// offset of 11/24 and vIndex 0.
		int vIndex = index / uvAnimationTileX;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		// Accessing the material creates a per-renderer instance, so each object animates
		// independently.
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale  ("_MainTex", size);
	}
}
