/*
 * Each frame, draws a line from this object to end, lighting endlight if one is set, and scrolls
 * the line texture's offset by Time.time*scrollspeed on both axes. Once end is destroyed or unset,
 * this object destroys itself.
 */
using UnityEngine;

public class Chapter2linerender : MonoBehaviour {
    public Color StartColor = Color.yellow;
public Color EndColor = Color.red;
public LineRenderer lineRenderer;

void Start() {
 
}

public Transform end;
public Light endlight;
 public float scrollspeed;
 
void Update() {
 if(endlight==null)
    {
        
        }
        else
    {
    endlight.light.enabled=true; 
        }
    float offset = Time.time * scrollspeed;
   lineRenderer.renderer.material.mainTextureOffset = new Vector2(offset*1, offset*1);
lineRenderer.SetPosition(0, transform.position);
 if(end==null)
     {
    
Destroy(this.gameObject);
     
     }
 else
     {
    lineRenderer.SetPosition(1, end.position);
     }
}


}
