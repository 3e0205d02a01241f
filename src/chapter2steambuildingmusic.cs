/*
 * Plays a sound cue while the player is indoors (CharacterMotor.outside == 0) and shuts it down
 * after the object has been out of view for a while. Visibility callbacks switch the component on
 * and off, and Start keeps it off until the renderer is first seen. Each frame, the volume fades
 * up indoors and down outdoors.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2steambuildingmusic : MonoBehaviour
{
    public AudioSource soundcue;

    public int AT;

    public int Aoff;

    public int start;

    public string audioname;

    public float pitch;

    public virtual void OnBecameVisible()
    {
        enabled = true;
        Aoff = 0;
        AT = 0;
    }

    public virtual void OnBecameInvisible()
    {
        Aoff = 1;
    }

    public virtual void Start()
    {
        enabled = false;
        soundcue.enabled = false;
        Aoff = 1;
    }

    public virtual void Update()
    {
        // start latches at 1, so Play is called once per cycle rather than every frame.
        if (start == 0 && CharacterMotor.outside == 0)
        {
            start = 1;
            soundcue.pitch = pitch;
            if (soundcue != null)
            {
                soundcue.enabled = true;
                soundcue.Play();
            }
        }

        // After leaving view, the cue stops at 1500 frames. At 1600, start is cleared so the cue
        // can replay the next time the component runs.
        if (Aoff == 1)
        {
            AT++;
            if (AT == 1500)
            {
                if (soundcue != null) soundcue.Stop();
            }

            if (AT == 1600)
            {
                start = 0;
                AT = 0;
                Aoff = 0;
                soundcue.enabled = false;
                enabled = false;
            }
        }

        // A step of 0.005 per frame means a full fade from 0.01 to 0.99 takes about 196 frames.
        if (CharacterMotor.outside == 0)
        {
            if (soundcue != null && soundcue.volume < 0.99f)
                soundcue.volume += 0.005f;
        }
        else
        {
            if (soundcue != null && soundcue.volume > 0.01f) soundcue.volume -= 0.005f;
        }
    }
}
