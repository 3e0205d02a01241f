/*
 * Alternates a ConstantForce's relative force on a frame cycle. winddirection2 applies while a ≤
 * b, and winddirection applies from b+1 until a passes c, when a wraps to 0. For example, with b =
 * 100 and c = 200, each phase lasts about 100 frames.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2windscript : MonoBehaviour
{
    public Vector3 winddirection;

    public Vector3 winddirection2;

    public int a;

    public int b;

    public int c;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        a++;
        if (a > b)
            constantForce.relativeForce = winddirection;
        else
            constantForce.relativeForce = winddirection2;
        if (a > c) a = 0;
    }
}
