/*
 * Runs the paper-collecting loop and its ending sequence, with Awake resetting the static counters
 * that other scripts share. Each Fire1 press casts a ray from the mouse through the main camera:
 * the spellbook starts play, and each paper plays a sound, adds to score and is dropped out of
 * reach. Once score reaches 20 and all four ghosts have risen, the frame counter close drives the
 * ending: the gate shrinks, fog and background brighten, then the end fade and end menu take over.
 */
using UnityEngine;

[System.Serializable]
public class touch : MonoBehaviour {

	public Transform deer;

	public GameObject thegate;



	public GameObject myplayer;
	public Light endlight;
	public AudioSource audio1;
	public AudioSource audio2;
	public int playsound;
	public GameObject endcam;
	public GameObject endmenu;
	public GameObject myplayercam;

	public int layerMask = 16384;

	public GameObject pages;

  public Color fogColor = new Color(1,1,1,1);
  public  GameObject ghostA;
  public  GameObject ghostB;
  public  GameObject ghostC;
  public  GameObject ghostD;
  public GameObject ghostDeer;
  public GameObject startblock;
  public GameObject startblock2;

  /// <summary>
  /// Static so other scripts can read it; set to 1 when the spellbook is clicked and reset in
  /// Awake.
  /// </summary>
  public static int spellbook;

  public static int score;


  /// <summary>
  /// Static frame counter for the ending; it only advances while score is at least 20 and all four
  /// ghosts are at y 20 or above.
  /// </summary>
  public static int close;
  public static int finallook;

  public int closeview;
  public float fogAmount;
  public float backgroundAmount;
  // Use this for initialization
  public virtual void Awake() {
  	SafeHaven.safe = 1;
    score = 0;
    fogAmount= 0.09f ;
    backgroundAmount= 0.09f ;
    close=0;
    playsound=0;
    finallook=0;

    closeview = close;
      spellbook=0;
  }

  // Update is called once per frame
  public virtual void Update() {

    closeview = close;

  		// Skips layers 12 and 14: 1<<12 is 4096, 1<<14 is 16384, their OR is 20480, and the
  		// complement lets the ray hit every other layer.
  		int layerMask = 1 << 12;
  		int layerMask2 = 1 << 14;
  		int layerMask3 = (layerMask | layerMask2);
  		int layerMask4 = ~layerMask3;

  		if(Input.GetButtonDown("Fire1")){

  		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
  		RaycastHit hit;
  		// The ray only reaches 10 units, so a pickup moved down to y -100 is out of reach.
  		if(Physics.Raycast(ray,  out  hit,  10,  layerMask4)){
  		// Clicking the spellbook ends the safe state, sets simplelook.menu, drops the book to y
  		// -100, places the deer, shows the pages and hides the starting block.
  		if(hit.collider.name == "spellbook") {

  			SafeHaven.safe = 0;
  			simplelook.menu= 1;
  			spellbook=1;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  		deer.position = new Vector3(242.4325f,4.045004f,311.1795f);

  		pages.gameObject.SetActiveRecursively(true);
      startblock.gameObject.SetActiveRecursively(false);
  		}
  		// Every paper branch plays audio2, adds one to score and drops the paper to y -100 so it
  		// cannot be clicked and counted again; paper4 and paper5 also move the deer.
  		if (hit.collider.name == "paper1") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  		}
  		if (hit.collider.name == "paper2") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper3") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper4") {
  			audio2.Play();
  			 score++;
  			deer.position = new Vector3(190f,2.67f,398f);
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper5") {
  			audio2.Play();
  			 score++;
  			deer.position = new Vector3(412.6604f,3.535199f,225.0369f);
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper6") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper7") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper8") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper9") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper10") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper11") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper12") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper13") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper14") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper15") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper16") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		if (hit.collider.name == "paper17") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  			if (hit.collider.name == "paper18") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		 if (hit.collider.name == "paper19") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
  		  if (hit.collider.name == "paper20") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}
         if (hit.collider.name == "paper21") {
  			audio2.Play();
  			 score++;
  			Vector3 position = hit.transform.position;
  			position.y = -100;
  			hit.transform.position = position;
  			}

  			}

  }

// Checked every frame, not only on clicks; with 21 paper branches, any 20 collected papers are
// enough.
if(score>=20) {
	deer.position = new Vector3(244.0797f,3.584822f,225.1074f);
  	thegate.gameObject.SetActiveRecursively(true);
    Vector3 gatePos = thegate.transform.position;
    gatePos.y = 0.1f;
    thegate.transform.position = gatePos;
// The ending starts only when all four ghosts have risen to y 20 or higher.
if(ghostA.transform.position.y>=20) {
	if(ghostB.transform.position.y>=20) {
		if(ghostC.transform.position.y>=20) {
			if(ghostD.transform.position.y>=20) {
				finallook=1;
				ghostA.gameObject.SetActiveRecursively(false);
				ghostB.gameObject.SetActiveRecursively(false);
				ghostC.gameObject.SetActiveRecursively(false);
				ghostD.gameObject.SetActiveRecursively(false);
			    ghostDeer.gameObject.SetActiveRecursively(false);
					// Shrinks the gate by 0.008 in x and z per frame while x is not negative; the
					// last step can take x just below zero, which then stops it.
					if(thegate.transform.localScale.x >=0) {
					    Vector3 gateScale = thegate.transform.localScale;
					    gateScale.x -= 0.008f;
					    thegate.transform.localScale = gateScale;
					    gateScale = thegate.transform.localScale;
					    gateScale.z -= 0.008f;
					    thegate.transform.localScale = gateScale;
					}
				// close counts the frames spent in the ending and drives the steps below: up to
				// 219, from 220, and from 400.
				close=close+1;



				if(close<=219) {
									if(playsound==0) {
									audio1.Play();
									playsound=1;
									}
						myplayer.transform.LookAt(thegate.transform);
						// Toggling every frame makes the light flicker, while its range drops by
						// 0.15 per frame.
						endlight.enabled = !endlight.enabled;
						endlight.range = (endlight.range-0.15f);
						// Fog and background grey rise by 0.015 per frame from 0.09 until
						// backgroundAmount passes 0.42, roughly 22 frames, after which both stay
						// fixed.
						if(backgroundAmount>0.42f) {


						} else {

						fogAmount=(fogAmount+0.015f);
			    	      backgroundAmount=(backgroundAmount+0.015f);
			    	      }
			    	      RenderSettings.fogColor = new Color(fogAmount,fogAmount,fogAmount,1);
						Camera.main.backgroundColor  = new Color (backgroundAmount,backgroundAmount,backgroundAmount,1);
						}
					// From frame 220 the gate is hidden and both colours are pinned at the 0.42
					// grey the fade reached.
					if(close>=220) {
					thegate.gameObject.SetActiveRecursively(false);
					RenderSettings.fogColor = new Color(0.42f,0.42f,0.42f,1);
			    	Camera.main.backgroundColor  = new Color (0.42f,0.42f,0.42f,1);
			    	myplayer.transform.LookAt(thegate.transform);
					}
					// From frame 400 the endfadegui component on the player is enabled each frame.
					if(close>=400) {
					endfadegui script;
					script = (endfadegui) myplayer.GetComponent(typeof(endfadegui));
					script.enabled = true;
					}
				// Once endfadegui.trigger reaches 1, switches from the player camera to the end
				// camera and shows the end menu.
				if(endfadegui.trigger==1){
					endmenu.gameObject.SetActiveRecursively(true);
					endcam.gameObject.SetActiveRecursively(true);
					myplayercam.gameObject.SetActiveRecursively(false);
				}
			}
		}
	}
}
}

  }
}
