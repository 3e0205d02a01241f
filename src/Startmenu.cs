/*
 * Only holds inspector-set textures, a render texture and two coordinates; Start and Update do
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class Startmenu : MonoBehaviour 
{
	
	public Texture bookTexture;
	public float x = 0.0F;
 	public float y = 0.0F;
	public Texture aTexture;
	public RenderTexture rTex;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
	
}
	// end of Startmenu
