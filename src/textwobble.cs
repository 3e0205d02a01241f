/*
 * Every third frame, moves the object's local position to a random point within about 0.025 of a
 * fixed x and y, producing a jitter.
 */
using UnityEngine;

[System.Serializable]
public class textwobble : MonoBehaviour {
  public int wobbleCounter;

  // Use this for initialization
  public virtual void Start() {
  }

  // Update is called once per frame
  public virtual void Update() {
    	if(wobbleCounter>=3){
        Vector3 position = transform.localPosition;
        position.y = 3.082f + (Random.value-0.5f)*.051f;
        transform.localPosition = position;
        position = transform.localPosition;
        position.x = -5.683247f + (Random.value-0.5f)*0.05f;
        transform.localPosition = position;
    		wobbleCounter=0;
    	}

    	wobbleCounter++;

  }
}
