/*
 * Emits while visible, and focusobject's height picks the state. Above 0, emission and Update
 * stop; below -150, the object is destroyed. Otherwise a visible frame count runs: it sets the
 * shock level on the first count, stops emission after 800 frames and destroys the object after
 * 900.
 */
using UnityEngine;

[System.Serializable]
public class chapter2particulghost : MonoBehaviour {
 public ParticleSystem particul;
  public int AT;
 public int Aoff;

  public Transform player;
    public float distance;

 public int shocklevel;
 public Transform focusobject;

void OnBecameVisible () {
enabled=true;
particul.enableEmission=true;
Aoff=0;
}

void OnBecameInvisible () {
Aoff=1;
particul.enableEmission = false;
}

 void Start () {
       Aoff=1;
       particul.enableEmission = false;
 }

 void Update () {
if(focusobject.position.y>0) {particul.enableEmission = false; 
 enabled=false;
 }
else if(focusobject.position.y< -150) Destroy(gameObject);

else
  if(Aoff==0) {  

 AT=AT+1;

// AT is only reset by destruction, so shock is set just once.
if(AT==1) chapter2soundcycle.shock=shocklevel; 

distance = Vector3.Distance(player.transform.position, transform.position);
// Emission off within 4 units comes back only through OnBecameVisible.
if(distance<4)  particul.enableEmission = false; 



    if(AT>800) {
     particul.enableEmission=false;  
        }

    if(AT>900) { 
     Destroy(gameObject);
    }

}



}
}
