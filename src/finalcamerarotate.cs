/*
 * Circles the object horizontally at radius around its start point, raised by y, and keeps it
 * aimed at gatelookat.
 */
using UnityEngine;

[System.Serializable]
public class finalcamerarotate : MonoBehaviour {

public Transform gatelookat;
public float x;
public float y;
public float z;
public float sx;
public float sy;
public float sz;
public float angle;
public int radius;

public void Start () {

sx = transform.position.x;
sy = transform.position.y;
sz = transform.position.z;
}

public void Update () {
x = radius*Mathf.Cos(angle);
z = radius*Mathf.Sin(angle);
transform.position = new Vector3(x+sx, y+sy, z+sz);

// At this rate one full turn of 2π radians takes about 11 seconds.
angle += -0.5729578f*Time.deltaTime;

transform.LookAt(gatelookat);
}
}
