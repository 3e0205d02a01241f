/*
 * Drops this object to y = -100 as soon as the collider named APlayer enters its trigger, keeping
 * x and z.
 */
using UnityEngine;

[System.Serializable]
public class chapter2ifghostsee : MonoBehaviour {
 void OnTriggerEnter (Collider other) {
if(other.collider.name=="APlayer") {
 Vector3 position=transform.position;
 position.y=-100;
 transform.position=position;
}

 }
 
 void OnTriggerStay (Collider other) {
 

 }
 
 void OnTriggerExit (Collider other) {

 }
 
 void Update () {
 
 }
}
