using UnityEngine;

[System.Serializable]
public class slowrandom : MonoBehaviour {
public float rand ;
public int t ;
	// Use this for initialization
	public virtual void Start () {
	
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// rand keeps its inspector value for 101 frames, then is re-rolled every frame.
		if(t>100)
		{
			rand = Random.value; 
		}
		
		t++;
		
		if(rand>0.5f)
		{
			transform.Rotate(rand*100,10,110); 
			
		}else
		{
			transform.Rotate(-rand*100,110,0);
		}
	}
}
