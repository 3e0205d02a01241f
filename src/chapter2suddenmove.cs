/*
 * Makes an object lunge at the player and then removes it. Within dist (30 by default) but beyond
 * 2.5 units, it gets a gravity-free Rigidbody and is pushed toward playerbody. Inside 2.5 units it
 * counts as a hit: chapter2pulse.pulse is raised and the player's CharacterMotor is shoved along
 * the last approach direction. Frame counters then destroy or disable it.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2suddenmove : MonoBehaviour
{
    public Transform playerbody;

    public Transform playermotor;

    public float distance;

    public Vector3 dir;

    public float dist;

    public CharacterMotor charMotor;

    public int hit;

    public int trigger;

    public int Aoff;

    public int AT;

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

    public chapter2suddenmove()
    {
        dist = 30f;
    }

    public virtual void Start()
    {
        charMotor = (CharacterMotor) playermotor.GetComponent(typeof (CharacterMotor));
        enabled = false;
    }

    public virtual void Update()
    {
        if (hit == 0)
        {
            distance = Vector3.Distance(playerbody.transform.position, transform.position);
            if (distance < dist && distance > 2.5f)
            {
                dir = (playerbody.transform.position - transform.position).normalized;
                // The Rigidbody is added on the first approach frame. Gravity is turned off so
                // only the force moves the object.
                if (!rigidbody)
                {
                    collider.gameObject.AddComponent(typeof (Rigidbody));
                    rigidbody.useGravity = false;
                }

                rigidbody.AddForce(dir * 10);
                trigger = 1;
            }

            // hit latches, so the pulse and shove happen once. dir still holds the last approach
            // direction.
            if (distance < 2.5f)
            {
                hit = 1;
                chapter2pulse.pulse++;
                charMotor.SetVelocity(dir * 2);
            }
        }

        // hit counts up after the hit. After 60 frames, the object is destroyed once it is out of
        // view.
        if (hit > 0) hit++;
        if (hit > 60 && Aoff == 1) UnityEngine.Object.Destroy(gameObject);
        if (Aoff == 1)
        {
            AT++;
            if (AT == 1500)
            {
                AT = 0;
                Aoff = 0;
                // After 1500 frames out of view, an object that has chased (it has a Rigidbody) is
                // destroyed; otherwise it is only disabled.
                if (rigidbody) UnityEngine.Object.Destroy(gameObject); else enabled = false;
            }
        }

        // Once a chase starts, the object is destroyed 500 frames later whether or not it is
        // visible.
        if (trigger > 0)
        {
            trigger++;
            if (trigger > 500) UnityEngine.Object.Destroy(gameObject);
        }
    }
}
