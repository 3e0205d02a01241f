/*
 * Draws a full-screen book menu with immediate-mode GUI while simplelook.menu is 1, and draws
 * nothing otherwise. The left page shows objectives chosen by touch.spellbook, plus Return and
 * Quit buttons. The right page shows the story text once touch.spellbook is 1. Opening the menu
 * switches SafeHaven.safe from 0 to 1 and records that in savechange, so Return puts it back only
 * if this menu changed it. A screen exactly 480 wide gets a compact layout with fixed pixel
 * positions. Any other width uses a layout scaled by UiScale that also has the reaction-camera
 * toggle.
 */
using UnityEngine;
public class Bookmenu : MonoBehaviour
{
    public Texture bookTexture;
    public GameObject loader;
    public GameObject react;
    public GameObject threefingertext;
    public Font ipodbig;
    public Font ipodsmall;
    /// <summary>
    /// Multiplies sizes and offsets in the non-480 layout; Start sets it to 1 and OnGUI raises it
    /// to 2 when Screen.width is at least 1200, and nothing here lowers it again.
    /// </summary>
    public float UiScale;
    /// <summary>
    /// 1 only while this menu is the one that moved SafeHaven.safe from 0 to 1; Return restores
    /// safe to 0 and clears this flag.
    /// </summary>
    public int savechange;
    public Font DefaultFont;
    public Font dnonret;
    public Font dverybig;
    public Font retinabig;
    public float OffsetX;
    public float OffsetY;
    public GUISkin bookSkinbig;
    public GUISkin bookSkinnonret;
    public GUISkin bookSkin;   
    /// <summary>
    /// Story text for the right-hand page; Start assigns it again, so any serialized value is
    /// replaced at startup.
    /// </summary>
    public string page0="In 1504 the mother and four daughters of the Abbot family moved to a new village fleeing an abusive father and husband. The towns folk soon became wary of the four sisters as they all looked identical and spent much of their time hiding in the woods. After 10 years their father found them and as an act of revenge he told all the town that the four sisters and their mother were witches. After several bad harvests the town began to blame the four sisters for cursing the land. One by one the sisters were tortured and killed for being witches. One was hung, one was burnt, one was drowned and one was beaten. ";
    public GUIStyle customGuiStyle;
    public GUIStyle customGuiStylebig;
    public GUIStyle ipodcustomGuiStyle;
    public GUIStyle ipodcustomGuiStylebig;
    /// <summary>
    /// Serves as both the quit button caption and the confirmation state: the Yes/No buttons appear
    /// only while it equals "Are You Sure?".
    /// </summary>
    public string Quit="Quit";
    /// <summary>
    /// Flipped between its On and Off captions each time the reaction button toggles react.
    /// </summary>
    public string reaction="Reaction Camera Off";
    void Start () {
        // Start resets these fields so the text, quit state and scale begin from known values
        // whatever the inspector held.
        page0="In 1504 the mother and four daughters of the Abbot family moved to a new village fleeing an abusive father and husband. The towns folk soon became wary of the four sisters as they all looked identical and spent much of their time hiding in the woods. After 10 years their father found them and as an act of revenge he told all the town that the four sisters and their mother were witches. After several bad harvests the town began to blame the four sisters for cursing the land. One by one the sisters were tortured and killed for being witches. One was hanged, one was burnt, one was drowned and one was beaten. ";
        Quit="Quit";
        UiScale=1.0f;
	}
	void Update () {
       
	}
 
    void OnGUI () 
    {
    // OnGUI can run several times per frame, so every step below repeats on each GUI event while
    // the menu stays open.
    if (simplelook.menu==1){
    
    // If safe was already 1 when the menu opened, savechange stays 0 and Return will leave safe
    // untouched; once safe is 1, later OnGUI calls skip this block.
    if(SafeHaven.safe==0){

        savechange=1;


        SafeHaven.safe=1;
    }
    
    
    threefingertext.SetActiveRecursively(false);
    // Only an exact width of 480 takes this branch; every other width, smaller or larger, goes to
    // the scaled layout below.
    if(Screen.width==480){
    // Fonts are written into each skin asset in turn, so the font changes persist on those skins;
    // the last skin assigned, bookSkinnonret, is active for the background draw and the wordWrap
    // line after it.
    customGuiStyle.font = ipodsmall;
    customGuiStylebig.font = ipodbig;
    GUI.skin=bookSkinbig;
    GUI.skin.font = ipodbig;
    GUI.skin.label.font = ipodbig;
    GUI.skin=bookSkin;
    GUI.skin.font = ipodsmall;
    GUI.skin.label.font = ipodsmall;     
    GUI.skin=bookSkinnonret;
    GUI.skin.font = ipodsmall;
    GUI.skin.label.font = ipodsmall;
    
    // Stretches the book texture over the whole screen, shifted by OffsetX and OffsetY, so it sits
    // beneath all later controls.
    GUI.DrawTexture(new Rect(OffsetX,OffsetY,Screen.width, Screen.height),bookTexture, ScaleMode.StretchToFill, true, 10.0f); 

    GUI.skin.label.wordWrap = true;
    
    GUI.skin=bookSkinbig;
    

    
    

     // The right-hand page is centred at three quarters of the width using integer division: width
     // 480 gives 480/4*3 = 360, so the 400-wide title starts at x = 160.
     if(touch.spellbook==1){
         GUI.Label (new Rect (Screen.width/4*3-200,-2 , 400, 40), "The Four Sisters");
         // Tall screens use bookSkin with the big style in a column one third of the width;
         // shorter ones use the nonret skin and a wider column of width/2.2, e.g. 480/2.2 ≈ 218,
         // starting near x = 251.
         if(Screen.height>=800){ 
         GUI.skin=bookSkin;
         GUI.skin.label.wordWrap = true;    
         GUI.Label (new Rect (Screen.width/4*3-Screen.width/3/2, 130, Screen.width/3, 900), page0,customGuiStylebig);
                             }
            else{
            GUI.skin=bookSkinnonret;
            GUI.skin.label.wordWrap = true; 
         GUI.Label (new Rect (Screen.width/4*3-Screen.width/2.2f/2, 25, Screen.width/2.2f, 900), page0,customGuiStyle);
               }
                                                       }
    GUI.skin=bookSkinbig;
    // Return is centred on the left quarter line: width 480 gives a 120-wide button at x = 60, 150
    // pixels above the bottom edge.
    if (GUI.Button (new Rect (Screen.width/4*1-Screen.width/4/2 , Screen.height-150, Screen.width/4, 30), "Return"))
                                 {
                             // Restores SafeHaven.safe only if this menu set it, so a safe state
                             // set elsewhere is not cleared.
                             if(savechange==1){
    SafeHaven.safe=0;
    savechange=0;   
                             }    
    // Clearing simplelook.menu stops all of this drawing from the next GUI call onward.
    simplelook.menu=0;
                              }

    // The first click only changes the caption; the confirmation row below appears while that
    // caption holds.
    if (GUI.Button (new Rect (Screen.width/4*1-Screen.width/4/2 , Screen.height-100, Screen.width/4, 30), Quit))
                                   Quit="Are You Sure?";
    if(Quit=="Are You Sure?"){
        // Yes sits at 1.5 quarters of the width: for width 480, 480/4*1.5 = 180 minus 480/10/2 =
        // 24 gives x = 156, with a width of 48.
        if (GUI.Button (new Rect (Screen.width/4*1.5f-Screen.width/10/2 , Screen.height-50, Screen.width/10, 30), "Yes"))
                                 {
                                        // Activates loader and clears the menu flag before
                                        // reloading the current level by index.
                                        loader.active=true;
   simplelook.menu=0;
    Application.LoadLevel(Application.loadedLevel);
                              
                              
                               }
        // No restores the caption, which hides the confirmation row on the next GUI call.
        if (GUI.Button (new Rect (Screen.width/4*0.5f-Screen.width/10/2 , Screen.height-50, Screen.width/10, 30), "No"))
                                   Quit="Quit";
                            }
    GUI.skin=bookSkinbig;
        GUI.Label (new Rect (Screen.width/4*1-Screen.width/4/2, -2, Screen.width/4, 40), "Objectives");
        
        GUI.skin=bookSkin;
        // Before the spellbook is found, the objectives point to the house and the book;
        // afterwards they describe the pages and show touch.score out of 20.
        if (touch.spellbook==0){
            GUI.skin=bookSkin;
        GUI.skin.label.wordWrap = true;
        GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 50, Screen.width/3, Screen.height/6), "Find the old house in the woods. Follow the path with the rocks.", customGuiStyle);
        GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 95,Screen.width/3, Screen.height/6), "Pick up the book of rituals.", customGuiStyle);
            
                               }
        else{
            GUI.skin=bookSkin;
            GUI.skin.label.wordWrap = true;
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2, 35, Screen.width/3, Screen.height/6), "Find the missing pages to the ritual book.", customGuiStyle);
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2, 80, Screen.width/3, Screen.height/5), "Once you have the pages return to the stone ring and push the spirts into the light.", customGuiStyle);
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 150, Screen.width/3, Screen.height/10), "Pages collected " + touch.score+" of 20", customGuiStyle);
            
            
            }
    }
    else{
      // Scaled layout: the same skin sequence as above, but using DefaultFont and dnonret instead
      // of the ipod fonts.
      customGuiStyle.font = dnonret;
    customGuiStylebig.font = DefaultFont;
    GUI.skin=bookSkinbig;
    GUI.skin.font = DefaultFont;
    GUI.skin.label.font = DefaultFont;
    GUI.skin=bookSkin;
    GUI.skin.font = DefaultFont;
    GUI.skin.label.font = DefaultFont;   
    GUI.skin=bookSkinnonret;
    GUI.skin.font = dnonret;
    GUI.skin.label.font = dnonret;
    GUI.DrawTexture(new Rect(OffsetX,OffsetY,Screen.width, Screen.height),bookTexture, ScaleMode.StretchToFill, true, 10.0f);
    GUI.skin.label.wordWrap = true;
    
    GUI.skin=bookSkinbig;
         // Wide screens give bookSkinbig the retinabig font and double UiScale, so every size
         // multiplied by UiScale below doubles.
         if(Screen.width>=1200){
    GUI.skin.font = retinabig;
    GUI.skin.label.font = retinabig;
         UiScale=2f;
                               }

     if(touch.spellbook==1){
         // With UiScale 2 on a 2048-wide screen, the title is 800 wide at 1536 - 400 = 1136, and
         // 140 tall.
         GUI.Label (new Rect (Screen.width/4*3-200*UiScale,50 , 400*UiScale, 70*UiScale), "The Four Sisters");
         // Only the tall branch scales the text column's top by UiScale; the short branch keeps a
         // fixed top of 150.
         if(Screen.height>=800){   GUI.skin=bookSkin;
         GUI.skin.label.wordWrap = true;                
         GUI.Label (new Rect (Screen.width/4*3-Screen.width/3/2, 150*UiScale, Screen.width/3, 900), page0,customGuiStylebig);
                             }
      else{
      GUI.skin=bookSkinnonret;
      GUI.skin.label.wordWrap = true;  
         GUI.Label (new Rect (Screen.width/4*3-Screen.width/3/2, 150,Screen.width/3, 900), page0,customGuiStyle);
                 }
                                                       }
    GUI.skin=bookSkinbig;
    // Only this layout has the reaction button: half the screen wide, 250*UiScale above the
    // bottom, toggling react's active flag and the caption together.
    if (GUI.Button (new Rect (Screen.width/4*1-Screen.width/2/2 ,Screen.height-250*UiScale, Screen.width/2, 70*UiScale), reaction))
                            {
                            react.active=!react.active;
                            if(reaction=="Reaction Camera On")
                         reaction="Reaction Camera Off";
                                else
                         reaction="Reaction Camera On";
                                }
    
    
    // Buttons stack upward from the bottom edge: Return at 300*UiScale, reaction at 250, Quit at
    // 200, and the Yes/No row at 100.
    if (GUI.Button (new Rect (Screen.width/4*1-Screen.width/4/2 ,Screen.height-300*UiScale, Screen.width/4, 70*UiScale), "Return"))
                                 {
                             if(savechange==1){
    SafeHaven.safe=0;
    savechange=0;   
                             }    
    simplelook.menu=0;
                              }

    if (GUI.Button (new Rect (Screen.width/4*1-Screen.width/4/2 , Screen.height-200*UiScale, Screen.width/4, 70*UiScale), Quit))
                                   Quit="Are You Sure?";
    if(Quit=="Are You Sure?"){
        if (GUI.Button (new Rect (Screen.width/4*1.5f-Screen.width/10/2 , Screen.height-100*UiScale, Screen.width/10, 70*UiScale), "Yes"))
                                 {
                                        loader.active=true;
   simplelook.menu=0;
    Application.LoadLevel(Application.loadedLevel);
                              
                              
                               }
        if (GUI.Button (new Rect (Screen.width/4*0.5f-Screen.width/10/2 , Screen.height-100*UiScale, Screen.width/10, 70*UiScale), "No"))
                                   Quit="Quit";
                            }
    GUI.skin=bookSkinbig;
        // The heading width scales with UiScale: at width 2048 and UiScale 2 it is 1024 wide,
        // starting at 512 - 512 = 0.
        GUI.Label (new Rect (Screen.width/4*1-Screen.width/4*UiScale/2, 50, Screen.width/4*UiScale, 70*UiScale), "Objectives");
        
        GUI.skin=bookSkin;
        // Because there are no braces here, the first else pairs with the height test and the
        // later else pairs with the spellbook test. Each spellbook state therefore splits into a
        // tall version, with the big style and UiScale offsets, and a short version with fixed
        // offsets.
        if (touch.spellbook==0)
        if(Screen.height>=800){
            GUI.skin=bookSkin;
        GUI.skin.label.wordWrap = true;
        GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 150*UiScale, Screen.width/3, Screen.height/6), "Find the old house in the woods. Follow the path with the rocks.", customGuiStylebig);
        GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 270*UiScale,Screen.width/3, Screen.height/6), "Pick up the book of rituals.", customGuiStylebig);
              
                     }
        else{
        GUI.skin=bookSkin;
        GUI.skin.label.wordWrap = true;
        GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 150, Screen.width/3, Screen.height/6), "Find the old house in the woods. Follow the path with the rocks.", customGuiStyle);
        GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 270,Screen.width/3, Screen.height/6), "Pick up the book of rituals.", customGuiStyle);
            }
         else
        if(Screen.height>=800){
              GUI.skin=bookSkin;
        GUI.skin.label.wordWrap = true;
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2, 150*UiScale, Screen.width/3, Screen.height/6), "Find the missing pages to the ritual book.", customGuiStylebig);
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2, 210*UiScale, Screen.width/3, Screen.height/6), "Once you have the pages return to the stone ring and push the spirts into the light.", customGuiStylebig);
         // The tall version places the page count at 400*UiScale, while the short version uses a
         // fixed 300.
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 400*UiScale, Screen.width/3, Screen.height/6), "Pages collected " + touch.score+" of 20", customGuiStylebig);             
           
                              }
        else{  
              GUI.skin=bookSkin;
        GUI.skin.label.wordWrap = true;
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2, 150, Screen.width/3, Screen.height/6), "Find the missing pages to the ritual book.", customGuiStyle);
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2, 210, Screen.width/3, Screen.height/6), "Once you have the pages return to the stone ring and push the spirts into the light.", customGuiStyle);
         GUI.Label (new Rect (Screen.width/4*1-Screen.width/3/2 , 300, Screen.width/3, Screen.height/6), "Pages collected " + touch.score+" of 20", customGuiStyle);
            
            
        }
    }
        
        
        
    }
   
    

}
}
