/*
 * Declares two public integer fields and an empty Start, with no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class chapter2lapopen : MonoBehaviour {
public int t;
public int activecode;

void Start () {

}


}
