/*
 * Sets per-layer cull distances on this object's camera once, in Start. Most layers get 70 units.
 * Layers 17, 21, 22, 23, 24 and 27 get shorter distances, so small objects on those layers vanish
 * sooner. adder is reset to 0 right before use, so it adds nothing here, and layers 22 and 23
 * never include it. Layer 11 is never assigned, so it keeps 0, which Unity treats as the camera's
 * far clip distance.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2viewdistance : MonoBehaviour
{
    public static float adder;

    public virtual void Start()
    {
        adder = 0;
        var layerCullDistances = new float[32];
        layerCullDistances[0] = 70 + adder;
        layerCullDistances[1] = 70 + adder;
        layerCullDistances[2] = 70 + adder;
        layerCullDistances[3] = 70 + adder;
        layerCullDistances[4] = 70 + adder;
        layerCullDistances[5] = 70 + adder;
        layerCullDistances[6] = 70 + adder;
        layerCullDistances[7] = 70 + adder;
        layerCullDistances[8] = 70 + adder;
        layerCullDistances[9] = 70 + adder;
        layerCullDistances[10] = 70 + adder;
        layerCullDistances[12] = 70 + adder;
        layerCullDistances[13] = 70 + adder;
        layerCullDistances[14] = 70 + adder;
        layerCullDistances[15] = 70 + adder;
        layerCullDistances[16] = 70 + adder;
        layerCullDistances[17] = 33 + adder;
        layerCullDistances[18] = 70 + adder;
        layerCullDistances[19] = 70 + adder;
        layerCullDistances[20] = 70 + adder;
        layerCullDistances[21] = 35 + adder;
        layerCullDistances[22] = 10;
        layerCullDistances[23] = 14;
        layerCullDistances[24] = 22 + adder;
        layerCullDistances[25] = 70 + adder;
        layerCullDistances[26] = 70 + adder;
        layerCullDistances[27] = 22 + adder;
        layerCullDistances[28] = 70 + adder;
        layerCullDistances[29] = 70 + adder;
        layerCullDistances[30] = 70 + adder;
        layerCullDistances[31] = 70 + adder;
        // The array is 32 entries long, one per Unity layer.
        camera.layerCullDistances = layerCullDistances;
    }
}
