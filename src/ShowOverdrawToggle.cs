/*
 * Pressing space flips fullOverdraw on the ShowOverdraw component attached to this object.
 */
using UnityEngine;

[System.Serializable]
public class ShowOverdrawToggle : MonoBehaviour {


  public virtual void Update() {

    if(Input.GetKeyDown("space")) {

    	ShowOverdraw script;
    	script = (ShowOverdraw) GetComponent(typeof(ShowOverdraw));
    	script.fullOverdraw = !script.fullOverdraw;
    }
  }
}
