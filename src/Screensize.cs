/*
 * Stretches this object's local scale once at Start, so that x equals the screen width and y the
 * screen height in pixels, with z left as it was.
 */
using UnityEngine;

[System.Serializable]
public class Screensize : MonoBehaviour 
{
	
	public virtual void Start()
	{
		 int mewidth;
		 mewidth = Screen.width;
		 transform.localScale = new Vector3(mewidth, transform.localScale.y, transform.localScale.z);
		
		 int meheight;
		 meheight = Screen.height;
		 transform.localScale = new Vector3(transform.localScale.x, meheight, transform.localScale.z);
	}
	public virtual void Update()
	{
	}
	
}
	// end of Screensize
