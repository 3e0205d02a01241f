using UnityEngine;

[System.Serializable]
public class chapter2aspectscale : MonoBehaviour 
{
	
	public float aspect = 0.0F;	
	public Camera maincam;
	public float sfactor = 0.0F;

	/// <summary>
	/// X and Z grow by aspect/sfactor, e.g. 16:9 with sfactor 2 gives about 1.89; sfactor must be
	/// set nonzero.
	/// </summary>
	public virtual void Start()
	{
		 //get the aspectratio
		 aspect = maincam.camera.aspect;
		 
		 //apply to the scale
		 transform.localScale = new Vector3(1+(aspect/sfactor),
		 transform.localScale.y,1+(aspect/sfactor));
	}

	public virtual void Update()
	{
	}
	
}
	// end of chapter2aspectscale
