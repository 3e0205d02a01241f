/*
 * Replays the waitingforbattle animation every frame, holding the model in that pose.
 */
using UnityEngine;
[System.Serializable]
public class playskele : MonoBehaviour {
    public virtual void Start () {
    }

    public virtual void Update () {
        animation.Play("waitingforbattle");
    }
}
