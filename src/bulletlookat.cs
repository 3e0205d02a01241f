using UnityEngine;

[System.Serializable]
public class bulletlookat : MonoBehaviour 
{
	
	public GameObject target;

	public virtual void Start() {
		//if the main camera exists
		if(GameObject.Find("Main Camera")){
		  // Faces the camera once at spawn and does not follow it afterwards.
		  target = GameObject.Find("Main Camera");
		   transform.LookAt(target.transform);
		} //end if
	}
	  //end function
	
}
	// end of bulletlookat
