/*
 * Each frame, destroys the object's CapsuleCollider. Destroy takes effect later, so the collider
 * is still found and the branch runs. It reads a zero-size height block from the active terrain
 * and writes it back.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2treekill : MonoBehaviour
{
    public virtual void Update()
    {
        UnityEngine.Object.Destroy(gameObject.GetComponent("CapsuleCollider"));
        if (gameObject.GetComponent("CapsuleCollider"))
        {
            UnityEngine.Object.Destroy(gameObject.GetComponent("CapsuleCollider"));
            TerrainData terrainData = Terrain.activeTerrain.terrainData;
            var heights = terrainData.GetHeights(0, 0, 0, 0);
            terrainData.SetHeights(0, 0, heights);
        }
    }
}
