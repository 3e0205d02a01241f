/*
 * Switches level's lightmap off and back. It saves the lightmapIndex, waits 3 seconds and sets it
 * to -1 so no lightmap applies, then waits 3 more seconds and restores the saved index, logging
 * each value.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class chapter2lightmapswitch : MonoBehaviour {
 public GameObject level;
 public int originalLightMapIndex;
 
     IEnumerator Start() {
         originalLightMapIndex = level.renderer.lightmapIndex;
         Debug.Log(level.renderer.lightmapIndex);
          yield return new WaitForSeconds(3);
         level.renderer.lightmapIndex = -1;
                          Debug.Log(level.renderer.lightmapIndex);

          yield return new WaitForSeconds(3);
         level.renderer.lightmapIndex = originalLightMapIndex;
                     Debug.Log(level.renderer.lightmapIndex);
     }
}
