/*
 * Draws an on-screen warning whose wording and buttons depend on the static level
 * chapter2audio.audiomoan. It turns itself off when the level is not 1, 2 or 3, or when a closing
 * button is pressed.
 */
using UnityEngine;

[System.Serializable]
	public class chapter2audiogui : MonoBehaviour {
	
		public virtual void  Start (){
		
		}
	
	public virtual void  OnGUI (){
// Determine which text to show.
			if(chapter2audio.audiomoan == 3) {
				// Level 3 also sets the shared menu flags on every GUI pass and has no button that
				// disables this component, so the warning stays up.
				menuphonescript.menu=1;
				chapter2start.startmenulive=1;
				if (GUI.Button (new Rect (10,(Screen.height/2)-60, Screen.width-20, 120), "WARNING" + "\n" +"\n" + "This software has been illegally obtained." + "\n" + "If you wish to continue to use this software" + "\n" + "please purchase a legal copy from the Appstore.")) {
					Application.OpenURL("itms-apps://itunes.com/apps/examplestudio");					
				}
			}
			else
			if(chapter2audio.audiomoan == 2) {
				if (GUI.Button (new Rect (10,(Screen.height/2)-60, Screen.width-20, 120), "WARNING" + "\n" +"\n" + "This software may have been illegally obtained." + "\n" + "If you have not obtained this software from the Appstore" + "\n" + "and have enjoyed playing it please download an offical copy.")) {
				}
					// GUI.Button returns true only in the pass where it is clicked; both buttons
					// here switch the component off.
					if (GUI.Button ( new Rect (Screen.width/2-60,Screen.height/1.33f-60, 120, 30),("Visit AppStore"))) {
						Application.OpenURL("itms-apps://itunes.com/apps/examplestudio");
						enabled=false;	
					}
		
					if (GUI.Button ( new Rect (Screen.width/2-60,Screen.height/1.2f-60, 120, 30),("Close"))) {
						enabled=false;
					}
			}
			else
			if(chapter2audio.audiomoan == 1) {
				// Level 1 draws only while the stored jailcheck value is 0. Either button stores
				// 1, so later runs draw nothing even though the component stays enabled.
				if(PlayerPrefs.GetInt("jailcheck") == 0) {
				if (GUI.Button (new Rect (10,(Screen.height/2)-60, Screen.width-20, 120), "This device has been detected as 'Jailbroken'." + "\n" +"\n" + "We recognise that this does NOT mean that this software has been illegaly" + "\n" + "obtained. However if you have not obtained this software from the Appstore" + "\n" + "and have enjoyed playing it please download an offical copy." + "\n" + "\n" + "You will not see this message again.")) {
				}
					if (GUI.Button ( new Rect (Screen.width/2-60,Screen.height/1.33f-60, 120, 30),("Visit AppStore"))) {
						Application.OpenURL("itms-apps://itunes.com/apps/examplestudio");
						PlayerPrefs.SetInt("jailcheck", 1);
						enabled=false;	
					}
		
					if (GUI.Button ( new Rect (Screen.width/2-60,Screen.height/1.2f-60, 120, 30),("Close"))) {
						PlayerPrefs.SetInt("jailcheck", 1);
						enabled=false;
					}
				}
			}
			else
			enabled = false;
	}
}
