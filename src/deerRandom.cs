/*
 * Makes a figure appear at random spots near the player while SafeHaven.safe is 0, touch.score is
 * 19 or less and touch.spellbook is 1. The counters t, v, c and p drive the timing of each jump,
 * the particle burst and the growing and shrinking.
 */
using System;
using UnityEngine;

[Serializable]
public class deerRandom : MonoBehaviour
{
    public ParticleEmitter someParticleEmitter;

    public Transform myplayer;

    public Transform tempplace;

    public AudioSource audio1;

    public int t;

    public int p;

    public int c;

    public int v;

    public float dd;

    public virtual void Start()
    {
        someParticleEmitter.emit = false;
        v = 600;
    }

    public virtual void Update()
    {
        // From c = 11 on, tempplace is re-rolled every frame within ±25 units of the player on x
        // and z, at player height + 1. The figure grows by 0.2 per frame up to about 1.2, and its
        // volume rises with it.
        if (c >= 11)
        {
            tempplace.position = new Vector3
            (myplayer.position.x + (UnityEngine.Random.value - 0.5f)*50, tempplace.position.y, tempplace.position.z);
            tempplace.position = new Vector3
            (tempplace.position.x, tempplace.position.y, myplayer.position.z + (UnityEngine.Random.value - 0.5f)*50);
            tempplace.position = new Vector3(tempplace.position.x, myplayer.position.y + 1, tempplace.position.z);
            if (transform.localScale.x <= 1)
            {
                transform.localScale = new Vector3
                (transform.localScale.x + 0.2f, transform.localScale.y, transform.localScale.z);
                transform.localScale = new Vector3
                (transform.localScale.x, transform.localScale.y + 0.2f, transform.localScale.z);
                transform.localScale = new Vector3
                (transform.localScale.x, transform.localScale.y, transform.localScale.z + 0.2f);
                audio1.volume = audio1.volume + 0.2f;
            }
        }
        else if (transform.localScale.x >= 0.01f)
        {
            transform.localScale = new Vector3
            (transform.localScale.x - 0.2f, transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3
            (transform.localScale.x, transform.localScale.y - 0.2f, transform.localScale.z);
            transform.localScale = new Vector3
            (transform.localScale.x, transform.localScale.y, transform.localScale.z - 0.2f);
            audio1.volume = audio1.volume - 0.2f;
        }

        if (SafeHaven.safe == 0 && touch.score <= 19 && touch.spellbook == 1)
        {
            t++;
            // Once t reaches v, particles emit and p resets, so emission continues while tempplace
            // stays within 20 units.
            if (t >= v)
            {
                someParticleEmitter.emit = true;
                p = 0;
                dd = Vector3.Distance(tempplace.position, transform.position);
                // The jump only triggers when tempplace is at least 20 units away. It resets c and
                // t, sets deerfollow.inlightdelay to 100, and shortens the next wait by 10 frames.
                if (!(Vector3.Distance(tempplace.position, transform.position) < 20))
                {
                    someParticleEmitter.emit = true;
                    c = 0;
                    p = 0;
                    deerfollow.inlightdelay = 100;
                    t = 0;
                    v -= 10;
                }
            }

            // c == 10 comes nine frames after the reset. The figure moves to the spot chosen
            // before the reset, since tempplace is frozen while c is below 11.
            if (c == 10)
            {
                transform.position = new Vector3
                (tempplace.position.x, transform.position.y, transform.position.z);
                transform.position = new Vector3
                (transform.position.x, transform.position.y, tempplace.position.z);
                transform.position = new Vector3(transform.position.x, tempplace.position.y, transform.position.z);
            }
        }

        // Particles stop 60 frames after p was last reset.
        if (p == 60) someParticleEmitter.emit = false;
        p++;
        c++;
        // v starts at 600 in Start and is floored at 300, so the wait stops shrinking after 30
        // jumps.
        if (v <= 300) v = 300;
    }
}
