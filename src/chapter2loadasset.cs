/*
 * On entry of APlayer, destroys the object named prefabnamedelete and frees unused assets, then
 * spawns prefabname from Resources at location's pose unless an object named prefabnameclone
 * already exists. Any collider leaving destroys prefabnamedelete again and clears loaded.
 */
using UnityEngine;

[System.Serializable]
public class chapter2loadasset : MonoBehaviour {
 public string prefabname;
 public string prefabnameclone;
 public string prefabnamedelete;
public Transform building; 
public Transform location;

 private GameObject instance;
 
 public int loaded;
 public Transform loadedbuilding;
 
 void OnTriggerEnter (Collider other) {
 if(other.collider.name=="APlayer"){
                     if (GameObject.Find (prefabnamedelete)) {
           Destroy(GameObject.Find(prefabnamedelete));
                   // Unloading after Destroy releases the assets the removed object alone was
                   // using.
                   Resources.UnloadUnusedAssets();
                 }
 // Instantiated copies are named with a "(Clone)" suffix, so prefabnameclone is the check that
 // stops a second copy on re-entry.
 if(!GameObject.Find(prefabnameclone)){
 
   instance = (GameObject)Instantiate(Resources.Load(prefabname,typeof(GameObject)));
  instance.transform.position = location.position;
  instance.transform.rotation = location.rotation;
  loaded=1;
  }

}
}
 
 void OnTriggerStay (Collider other) {
 
 }
 
 void OnTriggerExit (Collider other) {
 
  // Leaving only removes prefabnamedelete; the spawned instance stays unless it bears that name.
  if (GameObject.Find (prefabnamedelete)) {
           Destroy(GameObject.Find(prefabnamedelete));
           loaded=0;
                   Resources.UnloadUnusedAssets();
                 }

 
 }
 
 void Update () {
 
}
}
