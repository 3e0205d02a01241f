using UnityEngine;

[System.Serializable]
public class WindController : MonoBehaviour {
  public Vector4 Wind = new Vector4(0.85f,0.075f,0.4f,0.50f);

  public float WindFrequency = 0.75f;

  // Use this for initialization
  public virtual void Start() {
  	Shader.SetGlobalColor("_Wind", Wind);
  }

  // Update is called once per frame
  public virtual void Update() {
  	// The sine scales all four parts of Wind between -1 and 1 times their value; alpha is then
  	// reset to Wind.w.
  	Color newColor = Wind * Mathf.Sin(Time.realtimeSinceStartup * WindFrequency);
  	newColor.a = Wind.w;
  	Shader.SetGlobalColor ("_Wind", newColor);
  }
}
