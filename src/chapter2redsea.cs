/*
 * Starts the material at 179 per channel with alpha 127. While chapter2checkscript.firelit and
 * stalker are both 1, it shifts red up and green and blue down by 0.1 per frame. The byte casts
 * truncate, so green drops below 1 after about 1780 frames and the shift stops for good.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2redsea : MonoBehaviour {
	
	public Vector3 col;
	public int over;
	
	// Use this for initialization
	public void Start () {
		col = new Vector3(179,179, 179);
		GetComponent<Renderer>().material.color = new Color32((byte)col.x,(byte)col.y,(byte)col.z, 127);
		over = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		
	if (chapter2checkscript.firelit == 1 && chapter2checkscript.stalker == 1 && over == 0)
	{
		col = new Vector3(Mathf.Clamp(col.x + 0.1f, 0, 255), Mathf.Clamp(col.y - 0.1f, 0, 255), Mathf.Clamp(col.z - 0.1f, 0, 255));
		GetComponent<Renderer>().material.color = new Color32((byte)col.x, (byte)col.y,(byte)col.z, 127);
		
		if (col.y < 1)
		over = 1;
	}
}
}
