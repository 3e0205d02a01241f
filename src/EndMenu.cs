/*
 * Runs the end-of-game screen. While start is 1, Update asks fadegui to fade to white and waits
 * until fadegui.fadetime is 13 or below. It then clears the fade, sets kill to 1, swaps menucam
 * for maincam and deactivates this object. OnGUI draws unlabeled buttons: the left half of the
 * screen activates loader and reloads the current level, and three stacked right-half buttons open
 * external URLs.
 */
using UnityEngine;

public class EndMenu : MonoBehaviour {
    public GUISkin bookSkinbig,bookSkinbig2;
    public GUIStyle customGuiStyle;
   public Texture bookTexture,bookTexture2;
    public float x;
    public float y;
     
   public int ReservedFlagA,ReservedFlagB,start ;
    public static int kill;
    public GameObject loader,menucam,maincam;
    public virtual void  Awake ()
    {
      // kill is static and keeps its value across level loads, so Awake resets it to 0 for each
      // new instance.
      kill=0;
    }

    public virtual void  Update ()
    {
      if(start==1){
    fadegui.fadetowhite=1;


if(fadegui.fadetime<=13)
    {
    fadegui.fadetowhite=0;
     kill=1;
        menucam.gameObject.SetActiveRecursively(false);
        maincam.active=true;
       this.gameObject.SetActiveRecursively(false);
        
        }
    }

      
    }
       public void OnGUI() {
        simplelook.firststart=0;

        GUI.skin=bookSkinbig;
     
        
        //Return
if (GUI.Button (new Rect (0, 0, Screen.width/2, Screen.height), string.Empty)){
            loader.active=true;
    Application.LoadLevel(Application.loadedLevel);
}
// The right-half buttons sit at 4.6, 5.4 and 6.2 eighths of the height and are a tenth of the
// height tall; at height 800 that gives y = 460, 540 and 620, each 80 tall.
if (GUI.Button (new Rect (Screen.width/2, Screen.height/8*4.6f, Screen.width/2, Screen.height/10), string.Empty))
{Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_ID_PLACEHOLDER");
    
}
                   
if (GUI.Button (new Rect (Screen.width/2,  Screen.height/8*5.4f,Screen.width/2, Screen.height/10), string.Empty))
                        {
                     Application.OpenURL("https://www.facebook.com/ExampleStudio?ref=stream");
                         
                         
                               } 
if (GUI.Button (new Rect (Screen.width/2, Screen.height/8*6.2f ,Screen.width/2, Screen.height/10), string.Empty))
                        {
                     Application.OpenURL("itms-apps://itunes.com/apps/examplestudio");
                         
                         
                               }  
}
}
