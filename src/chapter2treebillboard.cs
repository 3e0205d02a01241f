/*
 * In Start, finds the terrain billboard-tree shader, builds a new Material from it and sets its
 * _boost value to 1.5. The material is kept only in mat.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2treebillboard : MonoBehaviour
{
    public Shader shader;

    public Material mat;

    public virtual void Start()
    {
        shader = Shader.Find("Hidden/TerrainEngine/BillboardTree");
        mat = new Material(shader);
        mat.SetFloat("_boost", 1.5f);
    }

    public virtual void Update()
    {
    }
}
