/*
 * Opens and closes a text by its y scale. For the first 49 frames it grows in 0.005 steps up to
 * about 0.01. After that it shrinks, and below 0.005 it deactivates the GameObject. open is reset
 * so the cycle replays if the object is reactivated.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2textkill : MonoBehaviour
{
    public int open;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        open++;
        if (open < 50)
        {
            if (transform.localScale.y < 0.01f)
                transform.localScale = new Vector3
                (transform.localScale.x, transform.localScale.y + 0.005f, transform.localScale.z);
        }
        else
        {
            if (transform.localScale.y > 0)
                transform.localScale = new Vector3
                (transform.localScale.x, transform.localScale.y - 0.005f, transform.localScale.z);
            if (transform.localScale.y < 0.005f)
            {
                open = 0;
                transform.gameObject.active = false;
            }
        }
    }
}
