/*
 * Spins a rock about its z axis once chapter2checkscript.moverocks is 1, and plays stonesong while
 * rocks are active. Spin calls build up the speed. Each frame, the speed is multiplied by the
 * factor from fire.rockhit1, rockhit2 or rockhit3, chosen by rockhit. The component runs while
 * visible and for 1000 frames after leaving view, then disables itself and the audio.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2stonerotate : MonoBehaviour
{
    public AudioSource stonesong;

    public Vector3 rote;

    public int rockhit;

    public int once;

    public int AT;

    public int Aoff;

    public virtual void OnBecameVisible()
    {
        enabled = true;
        Aoff = 0;
        AT = 0;
        if (chapter2checkscript.moverocks == 1)
        {
            stonesong.enabled = true;
            if (!stonesong.isPlaying) stonesong.Play();
        }
    }

    public virtual void OnBecameInvisible()
    {
        Aoff = 1;
    }

    public virtual void Start()
    {
        enabled = false;
        Aoff = 0;
        once = 0;
    }

    public virtual void Update()
    {
        if (chapter2checkscript.moverocks == 1)
        {
            // once makes the 3-unit lift happen only on the first active frame.
            if (once == 0)
            {
                transform.position = new Vector3
                (
                    transform.position.x,
                    transform.position.y + 3,
                    transform.position.z
                );
                once++;
            }

            // With a factor of 1, a stopped rock is seeded to 0.1 so it keeps turning. A factor of
            // 0 zeroes the speed, and the next frame reseeds it only if the factor is 1 again.
            if (rockhit == 1)
            {
                if (fire.rockhit1 == 1 && rote.z == 0) rote.z = 0.1f;
                rote.z = rote.z * fire.rockhit1;
            }

            if (rockhit == 2)
            {
                if (fire.rockhit2 == 1 && rote.z == 0) rote.z = 0.1f;
                rote.z = rote.z * fire.rockhit2;
            }

            if (rockhit == 3)
            {
                if (fire.rockhit3 == 1 && rote.z == 0) rote.z = 0.1f;
                rote.z = rote.z * fire.rockhit3;
            }

            transform.Rotate(rote);
        }

        if (Aoff == 1)
        {
            AT++;
            if (AT == 1000)
            {
                AT = 0;
                Aoff = 0;
                enabled = false;
                stonesong.enabled = false;
            }
        }
    }

    /// <summary>
    /// Adds 0.1 per call until rote.z reaches about 0.5, and ties pitch to the speed. For example,
    /// a speed of 0.3 gives pitch 0.7.
    /// </summary>
    public virtual void Spin()
    {
        if (rote.z < 0.5f)
        {
            rote.z += 0.1f;
            stonesong.pitch = 0.4f + rote.z;
        }
    }
}
