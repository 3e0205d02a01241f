/*
 * Shows PlayerCar_Script.speed, scaled by 1.225, truncated to a whole number and capped at 30, as
 * "[ n Mph ]" on this object's TextMesh. It updates only while the object is visible.
 */
using UnityEngine;
using System;
[Serializable]
public class chapter2speed : MonoBehaviour {

	public TextMesh tm;
		
	public int lspeed;
	
	void OnBecameVisible()
	{
		enabled = (true);
	}
	
	void OnBecameInvisible()
	{
		enabled = (false);
	}
	
	public void Start () {
	// tm is found once here, so the TextMesh must already be on this object when Start runs.
	tm = (TextMesh)(gameObject.GetComponent(typeof(TextMesh)));
	}
	
	public void FixedUpdate () {

	// Example: speed 10 gives 12.25, cast to 12. The cast truncates toward zero, so speeds between
	// -0.8 and 0 also show 0.
	lspeed = (int)(PlayerCar_Script.speed*1.225f);
	
	// Capping at 30 folds every higher speed into the 30 case.
	if (lspeed > 29)
	lspeed = 30;
	
	// Each case writes the same text pattern with its own number, and the default case also shows
	// 30.
	switch (lspeed) {
	
	case 0:
	tm.text = "[ 0 Mph ]" ;
	break;
	case 1:
	tm.text = "[ 1 Mph ]" ;
	break;
	case 2:
	tm.text = "[ 2 Mph ]" ;
	break;
	case 3:
	tm.text = "[ 3 Mph ]" ;
	break;
	case 4:
	tm.text = "[ 4 Mph ]" ;
	break;
	case 5:
	tm.text = "[ 5 Mph ]" ;
	break;
	case 6:
	tm.text = "[ 6 Mph ]" ;
	break;
	case 7:
	tm.text = "[ 7 Mph ]" ;
	break;
	case 8:
	tm.text = "[ 8 Mph ]" ;
	break;
	case 9:
	tm.text = "[ 9 Mph ]" ;
	break;
	case 10:
	tm.text = "[ 10 Mph ]" ;
	break;
	case 11:
	tm.text = "[ 11 Mph ]" ;
	break;
	case 12:
	tm.text = "[ 12 Mph ]" ;
	break;
	case 13:
	tm.text = "[ 13 Mph ]" ;
	break;
	case 14:
	tm.text = "[ 14 Mph ]" ;
	break;
	case 15:
	tm.text = "[ 15 Mph ]" ;
	break;
	case 16:
	tm.text = "[ 16 Mph ]" ;
	break;
	case 17:
	tm.text = "[ 17 Mph ]" ;
	break;
	case 18:
	tm.text = "[ 18 Mph ]" ;
	break;
	case 19:
	tm.text = "[ 19 Mph ]" ;
	break;
	case 20:
	tm.text = "[ 20 Mph ]" ;
	break;
	case 21:
	tm.text = "[ 21 Mph ]" ;
	break;
	case 22:
	tm.text = "[ 22 Mph ]" ;
	break;
	case 23:
	tm.text = "[ 23 Mph ]" ;
	break;
	case 24:
	tm.text = "[ 24 Mph ]" ;
	break;
	case 25:
	tm.text = "[ 25 Mph ]" ;
	break;
	case 26:
	tm.text = "[ 26 Mph ]" ;
	break;
	case 27:
	tm.text = "[ 27 Mph ]" ;
	break;
	case 28:
	tm.text = "[ 28 Mph ]" ;
	break;
	case 29:
	tm.text = "[ 29 Mph ]" ;
	break;
	case 30:
	tm.text =  "[ 30 Mph ]";
	break;
	default:
	tm.text = "[ 30 Mph ]";
	break;
	}
	
	
	
	}
	}
