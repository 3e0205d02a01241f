using UnityEngine;

public class LoadGui : MonoBehaviour {
public Texture bookTexture;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}     public void OnGUI() {
    
    // Covers the whole screen with the loading image on every GUI event.
    GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),bookTexture, ScaleMode.StretchToFill, true, 10.0f);   
    
    }
}
