/*
 * Loads the scene named ipod on a left mouse press.
 */
using UnityEngine;

[System.Serializable]
public class chapter2load : MonoBehaviour {



 void Start () {

 }
 
 void Update () {
 
 if(Input.GetMouseButtonDown (0)) Application.LoadLevel ("ipod");
 
 }
}
