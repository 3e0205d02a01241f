/*
 * Turns the particle system's emission on when the object becomes visible and off when it leaves
 * view. The AT counter runs for 50 frames after leaving view and then clears. Because Start sets
 * Aoff, that count also runs once at startup.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2turnoffdelay : MonoBehaviour
{
    public ParticleSystem part;

    public int AT;

    public int Aoff;

    public virtual void OnBecameVisible()
    {
        enabled = true;
        part.gameObject.active = true;
        part.enableEmission = true;
        Aoff = 0;
    }

    public virtual void OnBecameInvisible()
    {
        Aoff = 1;
        part.enableEmission = false;
    }

    public virtual void Start()
    {
        Aoff = 1;
    }

    public virtual void Update()
    {
        if (Aoff == 1)
        {
            AT++;
            if (AT == 50)
            {
                AT = 0;
                Aoff = 0;
            }
        }
    }
}
