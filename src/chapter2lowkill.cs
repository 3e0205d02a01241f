/*
 * On quality level 1 or 3, deactivates the object at Start and destroys it in Update. On the
 * thirteenth Update, the script removes itself.
 */
using UnityEngine;

[System.Serializable]
public class chapter2lowkill : MonoBehaviour {

public int t;

 void Start () {
 if(MenuQuality.qualitylow==1||MenuQuality.qualitylow==3)
        gameObject.SetActive(false);
 }
 
 void Update () {
 t++;
 if(MenuQuality.qualitylow==1||MenuQuality.qualitylow==3) {gameObject.SetActive(false);Destroy(gameObject);}
 
 
 if(t>12) Destroy(this);
 }
}
