/*
 * Emission and Update start off. Becoming visible turns both on; after becoming invisible, Update
 * counts 3300 frames before switching them off. Quality level 1 or 3 destroys the object on any
 * Update.
 */
using UnityEngine;

[System.Serializable]
public class chapter2particlevisable : MonoBehaviour {
 public int AT;
public int Aoff;

 void OnBecameVisible () {
enabled=true;
particleSystem.enableEmission=true;
Aoff=0;
}

void OnBecameInvisible () {
Aoff=1;
}

void Start () {
      particleSystem.enableEmission=false;
       enabled=false;//remove from update
       Aoff=0;
}

void Update () {
if(MenuQuality.qualitylow==1||MenuQuality.qualitylow==3) Destroy(gameObject);
if(Aoff==1) {
AT=AT+1;
// AT is not reset on becoming visible, so an earlier offscreen count carries over.
if(AT==3300) {
    particleSystem.enableEmission=false;
    AT=0;
    Aoff=0;
    enabled =false;

    }
}
}
}
