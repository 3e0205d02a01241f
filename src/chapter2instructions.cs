/*
 * Shows inst while the collider named APlayer enters the trigger; any collider leaving hides it.
 */
using UnityEngine;

[System.Serializable]
public class chapter2instructions : MonoBehaviour {
public GameObject inst;
 void OnTriggerEnter (Collider other) {
if(other.collider.name=="APlayer") inst.active=true;

 }
 
 void OnTriggerExit (Collider other) {
 inst.active=false;

 }
 
 void Update () {
 
 }
 void Start () {
 
 }
}
