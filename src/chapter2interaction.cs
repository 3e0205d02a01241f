/*
 * When Fire1 is pressed while menuphonescript.menu is 1, casts a ray from the mouse through the
 * main camera for up to 10 units. Hitting Box095 hides the player, head, cones and arms, activates
 * the car camera and sets PlayerCar_Script.caron to 1.
 */
using UnityEngine;

[System.Serializable]
public class chapter2interaction : MonoBehaviour {
public GameObject maincam;
public GameObject carcam;
public GameObject alplayer;
public GameObject head;
public GameObject cone1;
public GameObject cone2;
public GameObject arms;



void Start () {
}

void Update () {

	if(menuphonescript.menu==1) if(Input.GetButtonDown ("Fire1")) {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast (ray, out hit , 10)) {
       if(hit.collider.name=="Box095") {
       alplayer.active=false;
       head.active=false;
   carcam.active=true;
   PlayerCar_Script.caron=1;
   
   cone1.active=false;
   cone2.active=false;
           
            arms.SetActiveRecursively(false);
            }
      }
  }
}
}
