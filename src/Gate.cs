/*
 * Waits until all four ghosts have risen to a height of 20 or more, then deactivates them,
 * ghostDeer and this object, and turns the fog and main camera background grey.
 */
using UnityEngine;

public class Gate : MonoBehaviour {
public Color fogColor = new Color (1,1,1,1);
public GameObject ghostA;
public GameObject ghostB;
public GameObject ghostC;
public GameObject ghostD;
public GameObject ghostDeer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so the ghosts may rise in any order, but nothing happens until the
        // last one crosses 20; deactivating this object stops further checks.
        if((ghostA.transform.position.y>=20)&&(ghostB.transform.position.y>=20)&&(ghostC.transform.position.y>=20)&&(ghostD.transform.position.y>=20)){
            ghostA.gameObject.SetActiveRecursively(false);
            ghostB.gameObject.SetActiveRecursively(false);
            ghostC.gameObject.SetActiveRecursively(false);
            ghostD.gameObject.SetActiveRecursively(false);
            ghostDeer.gameObject.SetActiveRecursively(false);
            this.gameObject.SetActiveRecursively(false);
            RenderSettings.fogColor = new Color (0.4f,0.4f,0.4f,1);
            Camera.main.backgroundColor = new Color (0.42f,0.42f,0.42f,1);
            }
	}
}
