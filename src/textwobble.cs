using UnityEngine;

[System.Serializable]
public class textwobble : MonoBehaviour {
  public int wobbleCounter;

  // Use this for initialization
  public virtual void Start() {
  }

  // Update is called once per frame
  public virtual void Update() {
    	// Every third frame the text jumps near (-5.683247, 3.082): y varies by up to ±0.0255 and
    	// x by up to ±0.025.
    	if(wobbleCounter>=3){
        float tempVar = (3.082f )+ ((Random.value-0.5f)*(.051f ));
        Vector3 tempVar2 = transform.localPosition;
        float tempVar3;
        Vector3 tempVar4;
        float tempVar5;
    		tempVar3 = tempVar;
    		tempVar2.y = tempVar5 = tempVar3;
    		tempVar4 = tempVar2;
    		transform.localPosition = tempVar4;
        tempVar3 = (-5.683247f )+ ((Random.value-0.5f)*(0.05f ));
        tempVar4 = transform.localPosition;
        float tempVar6;
        Vector3 tempVar7;
        float tempVar8;
        	tempVar6 = tempVar3;
        tempVar4.x = tempVar8 = tempVar6;
        tempVar7 = tempVar4;
        transform.localPosition = tempVar7;
    		wobbleCounter=0;
    	}

    	wobbleCounter++;

  }
}
