using UnityEngine;
// Put this script on the GUI Camera to fade the screen when loading.
public class FadeInOut : MonoBehaviour
{
    //The texture that will overlay the screen. This can be a black image or a loading graphic.     
public Texture2D fadeOutTexture;
//The speed of the transition.
public  float fadeSpeed = 0.3F;
/// <summary>
/// Copy of alpha after each OnGUI call, for other scripts to read.
/// </summary>
public  float CurrentAlpha= 0.3F;
//The texture's order in the draw hierarchy: a low number means it renders on top. 
public int drawDepth = -1000;
//The texture's alpha value between 0 and 1.
private float alpha = 1.0F;
//The direction of the fade: in = -1 or out = 1.
private int fadeDir = -1;
//OnGUI is called for rendering and handling GUI events.   
       public virtual void  OnGUI (){
        //Fade in/out the alpha value using a direction, a speed and Time.deltaTime to convert the operation to seconds.
        alpha += fadeDir*fadeSpeed*Time.deltaTime;
        //Force (clamp) the number between 0 and 1 because GUI.color uses alpha values between 0 and 1. 
        alpha = Mathf.Clamp01(alpha);
        //Set color of our GUI (in this case our texture). All color values remain the same & the Alpha is set to the alpha variable.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        //Make sure the texture is drawn on top of everything else. 
        GUI.depth = drawDepth;
        //Draw the texture to fit the entire screen area.
        GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fadeOutTexture);

// A finished fade-in switches the overlay off and leaves alpha at 0.02 for the next fadeOut. A
// fade-out stops at 1 and keeps drawing. Alpha advances on every OnGUI call, not once per frame.
if (alpha<0.01f){

    alpha=0.02f;
    this.enabled=false;}
                 
    CurrentAlpha=alpha;}
    //Sets fadeDir to the direction parameter making the scene fade in  
    public  void fadeIn ()
    {
         this.enabled=true;
        fadeDir=-1;
         // fadeIn always restarts fully covered; fadeOut continues from the current alpha.
         alpha=1;
    }    
    //Sets fadeDir to the direction parameter making the scene fade out
    public  void fadeOut ()
    {
       this.enabled=true;
        
        fadeDir=1;
    } 
    
    /// <summary>
    /// Every scene starts fully covered and fades in.
    /// </summary>
    public void Start() {
    
     alpha = 1;
        fadeIn ();
        
        }
}
