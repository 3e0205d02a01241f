/*
 * Swings this object open when a collider named ahandhit or Box095 touches its trigger, or when
 * triggerkey drops below y = 0. Update plays the sound once and turns the object for 50 frames.
 * After frame 60 it removes the rigidbody, the collider and itself. Aoff counts frames spent
 * offscreen, and after 300 of them the sound and this script shut off until the object is seen
 * again.
 */
using UnityEngine;

[System.Serializable]
public class chapter2hinge : MonoBehaviour {
 
 
 
 public Transform hand;
 public int up;
 public float force;
 public int open;
public AudioSource sound;
public int nosound;
public int Aoff;


public Transform triggerkey;
public GameObject triggerkeytext;
public int timer;


void Start () {

open=0;
timer=0;
// Starting at 1 when unseen lets the offscreen counter begin at once.
if(renderer.isVisible) Aoff=0;
else Aoff=1;
}




void OnBecameInvisible () {

Aoff=1;

}

void OnBecameVisible () {
Aoff=0;
enabled =true;
}
 
void OnTriggerEnter (Collider other2){
if(other2.collider.name=="ahandhit") {
open=1;
triggerkeytext.active=true;}

if(other2.collider.name=="Box095") {
open=1;
triggerkeytext.active=true;}


 }
 
 void OnTriggerStay (Collider other) {
 
if(other.collider.name=="ahandhit") open=1;
if(other.collider.name=="Box095") open=1;

 }
 
 void OnTriggerExit (Collider other) {

 }
 
 
 
 void Update () {
 
if(Aoff>0) Aoff=Aoff+1;
if(Aoff>300) {
sound.enabled=false;
enabled=false;
}
 
 if(triggerkey!=null) if(triggerkey.transform.position.y<0) {
 open=1;
 // Opening through the key sets nosound, so this path opens silently.
 nosound=1;
 
 }


if(open==1){
if(nosound==0) {
    sound.enabled=true;
    if(!sound.isPlaying) sound.Play();
    nosound=1;
}
    
if(timer<50){
    
Quaternion rotation=transform.localRotation;
// Subtracts force straight from the quaternion's raw y component. Frames 50 to 60 hold still
// before teardown.
rotation.y=transform.localRotation.y-force;
transform.localRotation=rotation;}

if(timer>60) {
        sound.enabled=false;

    Destroy(rigidbody);
    Destroy(collider);
    Destroy(this);
}

    timer++;
 }
  
 }
}
