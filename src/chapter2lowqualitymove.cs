/*
 * At start, sends this object to y = -100 when the quality level is 1 or 3.
 */
using UnityEngine;

[System.Serializable]
public class chapter2lowqualitymove : MonoBehaviour {
 
 void Start () {
 
 if(MenuQuality.qualitylow==1||MenuQuality.qualitylow==3) {
  Vector3 position=transform.position;
  position.y=-100;
  transform.position=position;
 }
 }
}
