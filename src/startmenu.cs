using UnityEngine;

[System.Serializable]
public class Startmenu : MonoBehaviour 
{
	
	/// <summary>
	/// Only holds Inspector fields; Start and Update do nothing.
	/// </summary>
	public Texture bookTexture;
	public float x = 0.0F;
 	public float y = 0.0F;
	public Texture aTexture;
	public RenderTexture rTex;

	public Startmenu() {}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
	
}
	// end of Startmenu
