/*
 * Streams scene pieces from Resources as the player passes through a trigger. Entering swaps one
 * named object for a freshly loaded prefab placed at location, and leaving destroys the named
 * object.
 */
using UnityEngine;

[System.Serializable]
public class chapter2assetloader : MonoBehaviour 
{
	
	public string prefabname;
	public string prefabnameclone;
	public string prefabnamedelete;
	public Transform location;
	private GameObject instance;	
	public int loaded = 0;
	public Transform loadedbuilding;

	public virtual void OnTriggerEnter(Collider other) 
	{
	       if (other.collider.name == "APlayer")
	       {
	       if (GameObject.Find(prefabnamedelete)) 
	       {
	       Object.Destroy(GameObject.Find(prefabnamedelete)); 
	       Resources.UnloadUnusedAssets();
	       }
		   // Instantiate names the copy after the prefab with a (Clone) suffix, so a matching
		   // prefabnameclone keeps re-entry from spawning a second instance.
		   if (!GameObject.Find(prefabnameclone)) 
		   {
	       instance = (GameObject) Instantiate(Resources.Load(prefabname, typeof(GameObject)));
	       instance.transform.position = location.position;
		   instance.transform.rotation = location.rotation;
		   loaded = 1;
		   }
	       } 
	}

	public virtual void OnTriggerStay(Collider other){}

	/// <summary>
	/// Runs for any collider leaving, not only APlayer.
	/// </summary>
	public virtual void OnTriggerExit(Collider other) 
	{
	       if (GameObject.Find(prefabnamedelete)) 
	       {
	       Object.Destroy(GameObject.Find(prefabnamedelete));
		   loaded = 0;
	       Resources.UnloadUnusedAssets();		   
	       }
	}

	public virtual void Update()
	{
	}
	
}
	// end of chapter2assetloader
