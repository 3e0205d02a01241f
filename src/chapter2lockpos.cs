/*
 * Copies target's world position onto this transform every frame, leaving rotation unchanged.
 */
using UnityEngine;

[System.Serializable]
public class chapter2lockpos : MonoBehaviour {
public Transform target;

void Start () {

}

void Update () { transform.position=target.transform.position;

}
}
