/*
 * Fades a full-screen texture, tinted red 0.3, green 0.3, blue 0.2, in or out according to the
 * public static mode fadetoblack. Mode 1 fades from opaque to clear, mode 2 fades in and then
 * switches to mode 1, and mode 3 fades in and back out by itself using down. Each OnGUI call adds
 * one to b and moves alpha by 0.011, so a one-way fade takes 91 calls. A finished fade-out sets
 * finishfade to 1 and the mode to 0, and the component then disables itself.
 */
using UnityEngine;

[System.Serializable]
public class fadegui : MonoBehaviour {

public Texture bookTexture;
public static float fadetime;
public float b = 0;
public static int fadetowhite;

public int down = 0;
public static int fadetoblack;

public static int finishfade;

public void Awake(){
finishfade = 0;
}

/// <summary>
/// fadetoblack is not reset here, so a mode set before Start is kept.
/// </summary>
public void Start () {
b = 0;
fadetime = 0;
fadetowhite = 0;
finishfade = 0;
}

public void Update () {
}

public void OnGUI() {
if(fadetoblack == 1){
Color color = GUI.color;
	b += 1;
color.r = .3f;
		GUI.color = color;
color = GUI.color;
color.g = .3f;
		GUI.color = color;
		color = GUI.color;
color.b = .2f;
		GUI.color = color;
	color = GUI.color;
	// Alpha is set last because each channel is re-read from GUI.color. 1 - 91*0.011 = -0.001 is
	// the first value below zero, which ends the fade.
	color.a = 1-(b*.011f);
		GUI.color = color;
		
GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bookTexture, ScaleMode.StretchToFill, true, 0);
	if(GUI.color.a<0){fadetoblack=0;b=0;finishfade=1;}	
}

if(fadetoblack == 2){
b += 1;
Color color = GUI.color;
color.r = .3f;
		GUI.color = color;
color = GUI.color;
color.g = .3f;
		GUI.color = color;
		color = GUI.color;
color.b = .2f;
		GUI.color = color;
color = GUI.color;
color.a = 0+(b*.011f);
		GUI.color = color;

GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bookTexture, ScaleMode.StretchToFill, true, 0);
	if(GUI.color.a>1){fadetoblack=1;b=0;}	
}

if(fadetoblack == 3){

if(down == 0){
b += 1;
Color color = GUI.color;
color.r = .3f;
		GUI.color = color;
color = GUI.color;
color.g = .3f;
		GUI.color = color;
		color = GUI.color;
color.b = .2f;
		GUI.color = color;
color = GUI.color;
color.a = 0+(b*.011f);
		GUI.color = color;

GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bookTexture, ScaleMode.StretchToFill, true, 0);
	// The down flag keeps phase 3's fade-in and fade-out apart without changing the mode; b starts
	// again so the fade-out runs from full.
	if(GUI.color.a>1){down=1;b=0;}	
}

if(down == 1){
b += 1;
Color color = GUI.color;
color.r = .3f;
		GUI.color = color;
color = GUI.color;
color.g = .3f;
		GUI.color = color;
		color = GUI.color;
color.b = .2f;
		GUI.color = color;
color = GUI.color;
color.a = 1-(b*.011f);
		GUI.color = color;

GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bookTexture, ScaleMode.StretchToFill, true, 0);
	if(GUI.color.a < 0){down = 0;fadetoblack= 0;b=0;finishfade=1;}
}

}

// Mode 0 draws nothing, so the component switches off and its OnGUI stops running until it is
// enabled again.
if(fadetoblack == 0) enabled = false;

}
}
