/*
 * Switches a Light on while its renderer is visible and off after a delay once it leaves view.
 * Start keeps both the light and this component off until the renderer is first seen.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2visable : MonoBehaviour
{
    public int AT;

    public int Aoff;

    public virtual void OnBecameVisible()
    {
        enabled = true;
        light.enabled = true;
        Aoff = 0;
        AT = 0;
    }

    public virtual void OnBecameInvisible()
    {
        Aoff = 1;
    }

    public virtual void Start()
    {
        light.enabled = false;
        enabled = false;
        Aoff = 0;
    }

    public virtual void Update()
    {
        if (Aoff == 1)
        {
            // On qualitylow 1 or 3, AT gains 3 per frame, so the light goes off after about 1767
            // frames instead of 5300.
            if (MenuQuality.qualitylow == 1 || MenuQuality.qualitylow == 3)
            {
                AT++;
                AT++;
            }

            AT++;
            if (AT >= 5300)
            {
                light.enabled = false;
                AT = 0;
                Aoff = 0;
                enabled = false;
            }
        }
    }
}
