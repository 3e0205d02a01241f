/*
 * Each frame, enables fadescript only while the static fadegui.fadetoblack is above zero, and
 * disables it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class fadecontroller : MonoBehaviour
{
    public fadegui fadescript;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (fadegui.fadetoblack > 0) fadescript.enabled = true;
        else fadescript.enabled = false;
    }
}
