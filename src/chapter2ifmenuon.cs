/*
 * Turns the light off while menuphonescript.menu is 0, and switches it on only once each time menu
 * becomes nonzero.
 */
using UnityEngine;

[System.Serializable]
public class chapter2ifmenuon : MonoBehaviour {
public int once;

void Start () {

}

void Update () {

if(menuphonescript.menu==0){
light.enabled=false;
once=0;
}
else  if(once==0) {light.enabled=true; once=1;}
}
}
