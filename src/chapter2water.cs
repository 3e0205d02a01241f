/*
 * Scrolls the material's main texture offset over time, but only on quality setting 0.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2water : MonoBehaviour
{
    public float scrollSpeed;
    public float of1;
    public float of2;

    public chapter2water()
    {
        scrollSpeed = 0.5f;
        of1 = 0.5f;
        of2 = 0.5f;
    }

    public virtual void OnBecameVisible()
    {
        enabled = true;
    }

    public virtual void OnBecameInvisible()
    {
    }

    public virtual void Update()
    {
        // The offset is Time.time × scrollSpeed, scaled by of1 and of2. At 10 s with the defaults
        // it is (2.5, 2.5). On other quality settings the component disables itself, and
        // OnBecameVisible re-enables it only for a frame.
        if (MenuQuality.qualitylow == 0)
        {
            var offset = Time.time*this.scrollSpeed;
            renderer.material.mainTextureOffset = new Vector2(offset*this.of1, offset*this.of2);
        }
        else enabled = false;
    }
}
