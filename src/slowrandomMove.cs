using UnityEngine;

[System.Serializable]
public class slowrandomMove : MonoBehaviour {
public float rand ;
public int t ;
	// Use this for initialization
	public virtual void Start () {
	
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		 rand = Random.value ; 	
		
		// Each frame x and z both get the same random value in 0 to 0.05, a diagonal jitter.
		Vector3 localPos = transform.localPosition;
		localPos.x = rand*0.05f  ; 
		transform.localPosition = localPos;
		localPos = transform.localPosition;
		localPos.z = rand*0.05f  ; 
		transform.localPosition = localPos;
		
	}
}
