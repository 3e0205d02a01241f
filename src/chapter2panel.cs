/*
 * Disabled at Start. Once enabled, it turns the local y angle 1 degree per frame for 180 frames,
 * then resets and disables itself.
 */
using UnityEngine;

[System.Serializable]
public class chapter2panel : MonoBehaviour {

public int timer;

void Start () { enabled=false;}

void Update () {
if(timer<180){
Vector3 angles=transform.localEulerAngles;
angles.y=transform.localEulerAngles.y+1;
transform.localEulerAngles=angles;
timer++;}
else {timer=0; enabled=false;}

}}
