/*
 * Once title becomes null, sets active from the saved enhance preference (1 means true), then
 * destroys this component.
 */
using UnityEngine;




public class chapter2enhancedfx : MonoBehaviour {
	
	public GameObject title;
	
	
	void Start () {
	
	}
	void Update () {
		
		
		if(title == null)
		{
			if(PlayerPrefs.GetInt("enhance") == 1)
			{
				this.active = true;
				Object.Destroy(this);
			}
			else
			{
				this.active = false;
				Object.Destroy(this);
			}
		}
		
	}
	
	
}
