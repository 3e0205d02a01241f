/*
 * Once the static fadegui.finishfade is 1, reveals the Quit message on the attached TextMesh one
 * more character per frame, wrapped in braces, and deactivates the object after 900 such frames.
 */
using UnityEngine;

[System.Serializable]
public class stringwriter : MonoBehaviour {
  public string Quit = ((" Press three fingers on the screen to open your diary "));

  public string Quitshort;
  public int TextLength;
  public int revealCount;
  public int timer;


  // Use this for initialization
  public virtual void Start() {
    TextLength=Quit.Length;
    timer=0;
  revealCount=0;
  }

  public virtual void Awake() {
    revealCount=0;
    timer=0;
    TextLength=Quit.Length;
  }

  // Update is called once per frame
  public virtual void Update() {

  	if(fadegui.finishfade==1){

    		TextLength=50+revealCount;
    		timer++;
    		// Remove(revealCount) keeps the first revealCount characters; at or past Quit.Length
    		// the whole message is shown.
    		Quitshort= revealCount < Quit.Length ? Quit.Remove(revealCount) : Quit;
    		if(revealCount<=53)
    		revealCount=(revealCount)+1;

    }

  		TextMesh text = ((TextMesh) gameObject.GetComponent(typeof(TextMesh)));
    	text.text = "{"+Quitshort+"}";

   if(timer>=900){
     	gameObject.SetActiveRecursively(false);
   }


  }
}
