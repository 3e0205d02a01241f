/*
 * Fades a dark-tinted bookTexture in and then out over the whole screen. b drops by 1 per frame
 * from 100. On the frame it reaches 4, trigger flips and it rises back to 5. From there it climbs
 * to 101 and stays. Alpha is 1 − b × 0.011, so b = 5 gives 0.945 and b = 100 gives below zero.
 * endfadetime exposes b to other scripts, and Awake resets the statics.
 */
using System;
using UnityEngine;

[Serializable]
public class endfadegui : MonoBehaviour
{
    public Texture bookTexture;

    public static float endfadetime;

    public float b;

    public static int trigger;

    public static int fadetowhite;

    public virtual void Awake()
    {
        b = 100f;
        trigger = 0;
        endfadetime = 0;
        fadetowhite = 0;
    }

    public virtual void Update()
    {
        if (b >= 2 && trigger == 0) b -= 1;
        if (b <= 4 && trigger == 0) trigger = 1;
        if (b <= 100 && trigger == 1) b += 1;
        endfadetime = b;
    }

    public virtual void OnGUI()
    {
        var color = GUI.color;
        color.r = 0.3f;
        GUI.color = color;
        color = GUI.color;
        color.g = 0.3f;
        GUI.color = color;
        color = GUI.color;
        color.b = 0.2f;
        GUI.color = color;
        color = GUI.color;
        color.a = 1 - b * 0.011f;
        GUI.color = color;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bookTexture);
    }
}
