/*
 * Blends between the Eat and Sit animations at random intervals, and disables itself 300 frames
 * after leaving view until it is seen again.
 */
using UnityEngine;

[System.Serializable]
public class undeadsimple : MonoBehaviour {    public float switcher;
    public float switcherV;
    public int Aoff;
    public virtual void Start () {
        animation.Stop();
        animation["Eat"].speed = 4.5F;
        animation["Sit"].speed = 4.5F;
    }

    public virtual void OnBecameVisible() {
        enabled = true;
        Aoff = 0;
    }

    public virtual void OnBecameInvisible() {
        Aoff = 1;
    }

    public virtual void Update () {
        if (Aoff > 0) {
            Aoff++;
        }
        if (Aoff > 300) {
            enabled = false;
        }
        // Adds a random amount each frame, 0.5 on average; once the total passes switcherV, the
        // blend swaps from Eat to Sit.
        switcher = switcher + Random.value;
        if (switcher > switcherV) {
            animation.Blend("Eat", 0, 5);
            animation.Blend("Sit", 1, 5);
        }
        else {
            animation.Blend("Eat", 1, 5);
            animation.Blend("Sit", 0, 5);
        }
        // A new switcherV is at most 300, below this 400 reset, so Sit always follows Eat in each
        // cycle.
        if (switcher > 400) {
            switcherV = Random.value * 300;
            switcher = 0;
        }
    }
}
