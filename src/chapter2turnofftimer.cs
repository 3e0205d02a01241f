/*
 * Keeps the blob Projector and this component on while visible and for 200 frames after leaving
 * view, then disables both. Start switches both off until the renderer is first seen.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2turnofftimer : MonoBehaviour
{
    public int kill;

    public int Aoff;

    public int AT;

    public Projector blob;

    public virtual void OnBecameVisible()
    {
        enabled = true;
        blob.enabled = true;
        Aoff = 0;
    }

    public virtual void OnBecameInvisible()
    {
        Aoff = 1;
    }

    public virtual void Start()
    {
        blob.enabled = false;
        enabled = false;
    }

    public virtual void Update()
    {
        if (Aoff == 1)
        {
            AT++;
            if (AT == 200)
            {
                AT = 0;
                Aoff = 0;
                blob.enabled = false;
                enabled = false;
            }
        }
    }
}
