using UnityEngine;

/// <summary>
/// Handles clicks on the spellbook and the pages, counts collected pages, and runs the ending once
/// 20 are taken.
/// </summary>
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

  public static int spellbook;

  public static int score;


  public static int close;
  /// <summary>
  /// Set to 1 once all four ghosts are high; Awake clears it.
  /// </summary>
  public static int finallook;

  public int closeview;
  public float fogAmount;
  public float backgroundAmount;
  // Use this for initialization
  public virtual void Awake() {
  	// These statics keep their values across scene loads, so each run starts them over here.
  	SafeHaven.safe = 1;
    score = 0;
    fogAmount= 0.09f ;
    backgroundAmount= 0.09f ;
    close=0;
    playsound=0;
    finallook=0;

    // closeview copies the static close so its value can be watched in the Inspector, which does
    // not list statics.
    closeview = close;
      spellbook=0;
  }

  // Update is called once per frame
  public virtual void Update() {

    closeview = close;

  		// The ray ignores layers 12 and 14: (1<<12)|(1<<14) is 20480, and its complement lets
  		// every other layer be hit.
  		int layerMask = 1 << 12;
  		int layerMask2 = 1 << 14;
  		int layerMask3 = (layerMask | layerMask2);
  		int layerMask4 = ~layerMask3;

  		if(Input.GetButtonDown("Fire1")){

  		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
  		RaycastHit hit;
  		// Only objects within 10 units of the camera along the click ray count.
  		if(Physics.Raycast(ray,  out  hit,  10,  layerMask4)){
  		// The spellbook unlocks the pages: it clears SafeHaven.safe, sets the menu flag and moves
  		// the deer.
  		if(hit.collider.name == "spellbook") {

  			SafeHaven.safe = 0;
  			simplelook.menu= 1;
  			spellbook=1;
  			// Clicked objects are sunk to y -100 rather than destroyed; each page counts once only
  			// while it stays out of the ray's reach.
  			int tempVar = (-100);
  			Vector3 tempVar2 = hit.transform.position;
  			float tempVar3;
  			Vector3 tempVar4;
  			Vector3 tempVar5;
  			float tempVar6;
  			Vector3 tempVar7;
  		 	tempVar3 = tempVar;
  			tempVar2.y = tempVar6 = tempVar3;
  			tempVar4 = tempVar2;
  			hit.transform.position = tempVar7 = tempVar4;
  		deer.position = new Vector3(242.4325f,4.045004f,311.1795f);

  		// Pages appear only after the spellbook is clicked.
  		pages.gameObject.SetActiveRecursively(true);
      startblock.gameObject.SetActiveRecursively(false);
  		}
  		// Each page adds one to score and plays the pickup sound; collider names must match
  		// exactly.
  		if (hit.collider.name == "paper1") {
  			audio2.Play();
  			 score++;
  			int tempVar8 = (-100);
  			Vector3 tempVar9 = hit.transform.position;
  			float tempVar10;
  			Vector3 tempVar11;
  			Vector3 tempVar12;
  			float tempVar13;
  			Vector3 tempVar14;
  		 	tempVar10 = tempVar8;
  			tempVar9.y = tempVar13 = tempVar10;
  			tempVar11 = tempVar9;
  			hit.transform.position = tempVar14 = tempVar11;
  		}
  		if (hit.collider.name == "paper2") {
  			audio2.Play();
  			 score++;
  			int tempVar15 = (-100);
  			Vector3 tempVar16 = hit.transform.position;
  			float tempVar17;
  			Vector3 tempVar18;
  			Vector3 tempVar19;
  			float tempVar20;
  			Vector3 tempVar21;
  		 	tempVar17 = tempVar15;
  			tempVar16.y = tempVar20 = tempVar17;
  			tempVar18 = tempVar16;
  			hit.transform.position = tempVar21 = tempVar18;
  			}
  		if (hit.collider.name == "paper3") {
  			audio2.Play();
  			 score++;
  			int tempVar22 = (-100);
  			Vector3 tempVar23 = hit.transform.position;
  			float tempVar24;
  			Vector3 tempVar25;
  			Vector3 tempVar26;
  			float tempVar27;
  			Vector3 tempVar28;
  		 	tempVar24 = tempVar22;
  			tempVar23.y = tempVar27 = tempVar24;
  			tempVar25 =tempVar23;
  			hit.transform.position = tempVar28 = tempVar25;
  			}
  		if (hit.collider.name == "paper4") {
  			audio2.Play();
  			 score++;
  			// Pages 4 and 5 also move the deer.
  			deer.position = new Vector3(190f,2.67f,398f);
  			int tempVar29 = (-100);
  			Vector3 tempVar30 = hit.transform.position;
  			float tempVar31;
  			Vector3 tempVar32;
  			Vector3 tempVar33;
  			float tempVar34;
  			Vector3 tempVar35;
  		 	tempVar31 = tempVar29;
  			tempVar30.y = tempVar34 = tempVar31;
  			tempVar32 = tempVar30;
  			hit.transform.position = tempVar35 = tempVar32;
  			}
  		if (hit.collider.name == "paper5") {
  			audio2.Play();
  			 score++;
  			deer.position = new Vector3(412.6604f,3.535199f,225.0369f);
  			int tempVar36 = (-100);
  			Vector3 tempVar37 = hit.transform.position;
  			float tempVar38;
  			Vector3 tempVar39;
  			Vector3 tempVar40;
  			float tempVar41;
  			Vector3 tempVar42;
  		 	tempVar38 = tempVar36;
  			tempVar37.y = tempVar41 = tempVar38;
  			tempVar39 = tempVar37;
  			hit.transform.position = tempVar42 = tempVar39;
  			}
  		if (hit.collider.name == "paper6") {
  			audio2.Play();
  			 score++;
  			int tempVar43 = (-100);
  			Vector3 tempVar44 = hit.transform.position;
  			float tempVar45;
  			Vector3 tempVar46;
  			Vector3 tempVar47;
  			float tempVar48;
  			Vector3 tempVar49;
  		 	tempVar45 = tempVar43;
  			tempVar44.y = tempVar48 = tempVar45;
  			tempVar46 = tempVar44;
  			hit.transform.position = tempVar49 = tempVar46;
  			}
  		if (hit.collider.name == "paper7") {
  			audio2.Play();
  			 score++;
  			int tempVar50 = (-100);
  			Vector3 tempVar51 = hit.transform.position;
  			float tempVar52;
  			Vector3 tempVar53;
  			Vector3 tempVar54;
  			float tempVar55;
  			Vector3 tempVar56;
  		 	tempVar52 = tempVar50;
  			tempVar51.y = tempVar55 = tempVar52;
  			tempVar53 = tempVar51;
  			hit.transform.position = tempVar56 = tempVar53;
  			}
  		if (hit.collider.name == "paper8") {
  			audio2.Play();
  			 score++;
  			int tempVar57 = (-100);
  			Vector3 tempVar58 = hit.transform.position;
  			float tempVar59;
  			Vector3 tempVar60;
  			Vector3 tempVar61;
  			float tempVar62;
  			Vector3 tempVar63;
  		 	tempVar59 = tempVar57;
  			tempVar58.y = tempVar62 = tempVar59;
  			tempVar60 = tempVar58;
  			hit.transform.position = tempVar63 = tempVar60;
  			}
  		if (hit.collider.name == "paper9") {
  			audio2.Play();
  			 score++;
  			int tempVar64 = (-100);
  			Vector3 tempVar65 = hit.transform.position;
  			float tempVar66;
  			Vector3 tempVar67;
  			Vector3 tempVar68;
  			float tempVar69;
  			Vector3 tempVar70;
  		 	tempVar66 = tempVar64;
  			tempVar65.y = tempVar69 = tempVar66;
  			tempVar67 = tempVar65;
  			hit.transform.position = tempVar70 = tempVar67;
  			}
  		if (hit.collider.name == "paper10") {
  			audio2.Play();
  			 score++;
  			int tempVar71 = (-100);
  			Vector3 tempVar72 = hit.transform.position;
  			float tempVar73;
  			Vector3 tempVar74;
  			Vector3 tempVar75;
  			float tempVar76;
  			Vector3 tempVar77;
  		 	tempVar73 = tempVar71;
  			tempVar72.y = tempVar76 = tempVar73;
  			tempVar74 = tempVar72;
  			hit.transform.position = tempVar77 = tempVar74;
  			}
  		if (hit.collider.name == "paper11") {
  			audio2.Play();
  			 score++;
  			int tempVar78 = (-100);
  			Vector3 tempVar79 = hit.transform.position;
  			float tempVar80;
  			Vector3 tempVar81;
  			Vector3 tempVar82;
  			float tempVar83;
  			Vector3 tempVar84;
  		 	tempVar80 = tempVar78;
  			tempVar79.y = tempVar83 = tempVar80;
  			tempVar81 = tempVar79;
  			hit.transform.position = tempVar84 = tempVar81;
  			}
  		if (hit.collider.name == "paper12") {
  			audio2.Play();
  			 score++;
  			int tempVar85 = (-100);
  			Vector3 tempVar86 = hit.transform.position;
  			float tempVar87;
  			Vector3 tempVar88;
  			Vector3 tempVar89;
  			float tempVar90;
  			Vector3 tempVar91;
  		 	tempVar87 = tempVar85;
  			tempVar86.y = tempVar90 = tempVar87;
  			tempVar88 = tempVar86;
  			hit.transform.position = tempVar91 = tempVar88;
  			}
  		if (hit.collider.name == "paper13") {
  			audio2.Play();
  			 score++;
  			int tempVar92 = (-100);
  			Vector3 tempVar93 = hit.transform.position;
  			float tempVar94;
  			Vector3 tempVar95;
  			Vector3 tempVar96;
  			float tempVar97;
  			Vector3 tempVar98;
  		 	tempVar94 = tempVar92;
  			tempVar93.y = tempVar97 = tempVar94;
  			tempVar95 = tempVar93;
  			hit.transform.position = tempVar98 = tempVar95;
  			}
  		if (hit.collider.name == "paper14") {
  			audio2.Play();
  			 score++;
  			int tempVar99 = (-100);
  			Vector3 tempVar100 = hit.transform.position;
  			float tempVar101;
  			Vector3 tempVar102;
  			Vector3 tempVar103;
  			float tempVar104;
  			Vector3 tempVar105;
  		 	tempVar101 = tempVar99;
  			tempVar100.y = tempVar104 = tempVar101;
  			tempVar102 = tempVar100;
  			hit.transform.position = tempVar105 = tempVar102;
  			}
  		if (hit.collider.name == "paper15") {
  			audio2.Play();
  			 score++;
  			int tempVar106 = (-100);
  			Vector3 tempVar107 = hit.transform.position;
  			float tempVar108;
  			Vector3 tempVar109;
  			Vector3 tempVar110;
  			float tempVar111;
  			Vector3 tempVar112;
  		 	tempVar108 = tempVar106;
  			tempVar107.y = tempVar111 = tempVar108;
  			tempVar109 = tempVar107;
  			hit.transform.position = tempVar112 = tempVar109;
  			}
  		if (hit.collider.name == "paper16") {
  			audio2.Play();
  			 score++;
  			int tempVar113 = (-100);
  			Vector3 tempVar114 = hit.transform.position;
  			float tempVar115;
  			Vector3 tempVar116;
  			Vector3 tempVar117;
  			float tempVar118;
  			Vector3 tempVar119;
  		 	tempVar115 = tempVar113;
  			tempVar114.y = tempVar118 = tempVar115;
  			tempVar116 = tempVar114;
  			hit.transform.position = tempVar119 = tempVar116;
  			}
  		if (hit.collider.name == "paper17") {
  			audio2.Play();
  			 score++;
  			int tempVar120 = (-100);
  			Vector3 tempVar121 = hit.transform.position;
  			float tempVar122;
  			Vector3 tempVar123;
  			Vector3 tempVar124;
  			float tempVar125;
  			Vector3 tempVar126;
  		 	tempVar122 = tempVar120;
  			tempVar121.y = tempVar125 = tempVar122;
  			tempVar123 = tempVar121;
  			hit.transform.position = tempVar126 = tempVar123;
  			}
  			if (hit.collider.name == "paper18") {
  			audio2.Play();
  			 score++;
  			int tempVar127 = (-100);
  			Vector3 tempVar128 = hit.transform.position;
  			float tempVar129;
  			Vector3 tempVar130;
  			Vector3 tempVar131;
  			float tempVar132;
  			Vector3 tempVar133;
  		 	tempVar129 = tempVar127;
  			tempVar128.y = tempVar132 = tempVar129;
  			tempVar130 = tempVar128;
  			hit.transform.position = tempVar133 = tempVar130;
  			}
  		 if (hit.collider.name == "paper19") {
  			audio2.Play();
  			 score++;
  			int tempVar134 = (-100);
  			Vector3 tempVar135 = hit.transform.position;
  			float tempVar136;
  			Vector3 tempVar137;
  			Vector3 tempVar138;
  			float tempVar139;
  			Vector3 tempVar140;
  		 	tempVar136 = tempVar134;
  			tempVar135.y = tempVar139 = tempVar136;
  			tempVar137 = tempVar135;
  			hit.transform.position = tempVar140 = tempVar137;
  			}
  		  if (hit.collider.name == "paper20") {
  			audio2.Play();
  			 score++;
  			int tempVar141 = (-100);
  			Vector3 tempVar142 = hit.transform.position;
  			float tempVar143;
  			Vector3 tempVar144;
  			Vector3 tempVar145;
  			float tempVar146;
  			Vector3 tempVar147;
  		 	tempVar143 = tempVar141;
  			tempVar142.y = tempVar146 = tempVar143;
  			tempVar144 = tempVar142;
  			hit.transform.position = tempVar147 = tempVar144;
  			}
         if (hit.collider.name == "paper21") {
  			audio2.Play();
  			 score++;
  			int tempVar148 = (-100);
  			Vector3 tempVar149 = hit.transform.position;
  			float tempVar150;
  			Vector3 tempVar151;
  			Vector3 tempVar152;
  			float tempVar153;
  			Vector3 tempVar154;
  		 	tempVar150 = tempVar148;
  			tempVar149.y = tempVar153 = tempVar150;
  			tempVar151 = tempVar149;
  			hit.transform.position = tempVar154 = tempVar151;
  			}

  			}

  }

// 21 pages are named, but 20 start the ending. This block then runs every frame, so the deer and
// the gate are placed again each frame.
if(score>=20) {
	deer.position = new Vector3(244.0797f,3.584822f,225.1074f);
  	thegate.gameObject.SetActiveRecursively(true);
    Vector3 gatePos = thegate.transform.position;
    gatePos.y = 0.1f;
    thegate.transform.position = gatePos;
// The ending waits until all four ghosts are at y 20 or higher; if any drops below, the frame
// count pauses.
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
					// The gate narrows by 0.008 on x and z per frame until x turns negative; from
					// scale 1 that takes about 125 frames.
					if(thegate.transform.localScale.x >=0) {
					    Vector3 gateScale = thegate.transform.localScale;
					    gateScale.x -= 0.008f;
					    thegate.transform.localScale = gateScale;
					    gateScale = thegate.transform.localScale;
					    gateScale.z -= 0.008f;
					    thegate.transform.localScale = gateScale;
					}
				// close counts frames of the ending since all four ghosts rose.
				close=close+1;



				// Frames 1 to 219: the sound starts once, the player is turned to the gate, and
				// the light flickers by toggling every frame while losing 0.15 range per frame,
				// about 32.9 over the span.
				if(close<=219) {
									if(playsound==0) {
									audio1.Play();
									playsound=1;
									}
						myplayer.transform.LookAt(thegate.transform);
						endlight.enabled = !endlight.enabled;
						endlight.range = (endlight.range-0.15f);
						// Fog and background brighten from 0.09 by 0.015 per frame and stop once
						// past 0.42, after about 23 frames.
						if(backgroundAmount>0.42f) {


						} else {

						fogAmount=(fogAmount+0.015f);
			    	      backgroundAmount=(backgroundAmount+0.015f);
			    	      }
			    	      RenderSettings.fogColor = new Color(fogAmount,fogAmount,fogAmount,1);
						Camera.main.backgroundColor  = new Color (backgroundAmount,backgroundAmount,backgroundAmount,1);
						}
					// From frame 220 the gate is hidden and both colours hold at 0.42; the player
					// still turns toward its transform.
					if(close>=220) {
					thegate.gameObject.SetActiveRecursively(false);
					RenderSettings.fogColor = new Color(0.42f,0.42f,0.42f,1);
			    	Camera.main.backgroundColor  = new Color (0.42f,0.42f,0.42f,1);
			    	myplayer.transform.LookAt(thegate.transform);
					}
					// At frame 400 the player's endfadegui is enabled; its static trigger later
					// hands over to the end camera and menu.
					if(close>=400) {
					endfadegui script;
					script = (endfadegui) myplayer.GetComponent(typeof(endfadegui));
					script.enabled = true;
					}
				// Checked every frame while the ghosts stay high, so the camera swap happens on
				// the first frame trigger is 1.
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
