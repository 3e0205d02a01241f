/*
 * Sizes the orthographic camera so one world unit spans one screen pixel.
 */
using UnityEngine;

[System.Serializable]
public class widthover2 : MonoBehaviour {    public float aspect;
    public virtual void Start () {
        camera.orthographicSize = Screen.height/2;
    }

    public virtual void Update () {
    }
}
