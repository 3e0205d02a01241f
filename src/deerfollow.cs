/*
 * Pushes the object backward while it touches a trigger and for about 50 frames after. While any
 * trigger overlaps, inlightdelay is held at 0 and particles emit. While inlightdelay is 50 or
 * less, Update moves the object backward at speed × 8, which is 40 units per second by default.
 * inlightdelay is static, so every instance shares it, and deerRandom sets it to 100 to end the
 * retreat. Each trigger entry adds 3 to the static deercount.
 */
using System;
using UnityEngine;

[Serializable]
public class deerfollow : MonoBehaviour
{
    public ParticleEmitter someParticleEmitter;

    public float speed;

    public float angle;

    public int radius;

    public AudioSource audio1;

    public int inlight;

    public static int inlightdelay;

    public static int deercount;

    public deerfollow()
    {
        speed = 5f;
    }

    public virtual void Start()
    {
        inlightdelay = 100;
        deercount = 0;
    }

    public virtual void OnTriggerEnter(Collider other2)
    {
        inlight = 1;
        someParticleEmitter.emit = true;
        inlightdelay = 0;
        deercount++;
        deercount++;
        deercount++;
    }

    public virtual void OnTriggerStay(Collider other)
    {
        inlight = 1;
        inlightdelay = 0;
        someParticleEmitter.emit = true;
    }

    public virtual void OnTriggerExit(Collider other)
    {
    }

    public virtual void Update()
    {
        if (inlightdelay <= 50)
        {
            inlight = 0;
            transform.Translate(-speed*8f*Vector3.forward*Time.deltaTime);
        }

        inlightdelay++;
    }
}
