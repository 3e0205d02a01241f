/*
 * Requests depth and normals from the camera at start, then blits every frame through the effect
 * material.
 */
using System;
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class EdgeDetectEffectNormals : ImageEffectBase {
public override void Start ()
{
		camera.depthTextureMode = DepthTextureMode.DepthNormals;
}

public override void OnRenderImage ( RenderTexture source ,   RenderTexture destination)
{
		ImageEffects.BlitWithMaterial (material, source, destination);
}
}
