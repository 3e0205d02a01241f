/*
 * Compares seven stored PlayerPrefs strings with expected values built in Start and counts the
 * mismatches in two tallies. Each mismatch also lowers a matching marker transform by ten units.
 * Update later turns the tallies into a warning level in the shared static audiomoan and enables
 * the sibling chapter2audiogui component, which reads that level to choose what to draw. Start
 * must run before Update, because it fetches guiscript and fills both tallies.
 */
using UnityEngine;

[System.Serializable]
	public class chapter2audio : MonoBehaviour {
	
		public int once;
		/// <summary>
		/// Mismatches among the five checks tied to b3 to b7, so it ranges from 0 to 5.
		/// </summary>
		public int checkfail;
		/// <summary>
		/// Mismatches among the two checks tied to b1 and b2, so it ranges from 0 to 2.
		/// </summary>
		public int jailfail;
		public int charge;
	
		public string complete;
		public string complete2;
		public string complete3;
		public string complete4;
		public string complete5;
		public string complete6;
		public string complete7;
	
		/// <summary>
		/// Warning level read by chapter2audiogui: 1 to 3 pick a message of rising severity, and
		/// any other value makes the GUI turn itself off.
		/// </summary>
		[System.NonSerialized]
		public static int audiomoan;
	
		public chapter2audiogui guiscript;
	
		public float randomcounter;
	
		public Transform b1;
		public Transform b2;
		public Transform b3;
		public Transform b4;
		public Transform b5;
		public Transform b6;
		public Transform b7;
		
		public virtual void  Start (){
			
			complete = "S" + "i" + "g" + "n" + "e" + "r" + "I" + "d" + "e" + "n" + "t" + "i" + "t" + "y";
			complete2 = "/" + "A" + "p" + "p" + "l" + "i" + "c" + "a" + "t" + "i" + "o" + "n" + "s" + "/" + "C" + "y" + "d" + "i" + "a" + "." + "a" + "p" + "p";	
			complete3 = "%" + "@" + "/" + "I" + "n" + "f" + "o" + "." + "p" + "l" + "i" + "s" + "t";
			complete4 = "%" + "@" + "/" + "i" + "n" + "d" + "i" + "g" + "o" + "l" + "a" + "k" + "e"; 
			complete5 = "P" + "k" + "g" + "I" + "n" + "f" + "o";
			complete6 = "0" +  "x"  +  "4"  +  "1";
			complete7 = "/" + "b" + "i" + "n" + "/" + "b" + "a" + "s" + "h";
			
			// The GUI stays off until Update picks a level. Without a sibling chapter2audiogui,
			// GetComponent returns null and the next line throws.
			guiscript = GetComponent(typeof(chapter2audiogui)) as chapter2audiogui;		
			guiscript.enabled=false;	
			
			// A string cannot equal both expected values, so charge ends as 1, 2 or its prior
			// value.
			if(PlayerPrefs.GetString("0x0c") == complete) {
				charge = 1;
			}
				
			if(PlayerPrefs.GetString("0x0c") == complete6) {
				charge = 2;
			}
			
			// Each failed check lowers its marker by 10 units; for example, a marker at y 3 moves
			// to y -7.
			if(PlayerPrefs.GetString("0x23") != complete7) {
				jailfail+=1;
				var b1f = b1.position.y - 10;
				Vector3 b1nV3 = b1.position;
				b1nV3.y = b1f;
				b1.position = b1nV3;
			}
			
			if(PlayerPrefs.GetString("0x32") != complete4) {
				jailfail+=1;
				var b2f = b2.position.y - 10;
				Vector3 b2nV3 = b2.position;
				b2nV3.y = b2f;
				b2.position = b2nV3;
			}
			
			if(PlayerPrefs.GetString("0x33") != complete) {
				checkfail+=1;
				var b3f = b3.position.y - 10;
				Vector3 b3nV3 = b3.position;
				b3nV3.y = b3f;
				b3.position = b3nV3;
			}
			
			if(PlayerPrefs.GetString("0x24") != complete3) {
				var b4f = b4.position.y - 10;
				Vector3 b4nV3 = b4.position;
				b4nV3.y = b4f;
				b4.position = b4nV3;
				checkfail+=1;
			}
			
			if(PlayerPrefs.GetString("0x22") != complete5) {
				var b5f = b5.position.y - 10;
				Vector3 b5nV3 = b5.position;
				b5nV3.y = b5f;
				b5.position = b5nV3;
				checkfail+=1;
			}
			
			if(PlayerPrefs.GetString("0x31") != complete2) {
				var b6f = b6.position.y - 10;
				Vector3 b6nV3 = b6.position;
				b6nV3.y = b6f;
				b6.position = b6nV3;
				checkfail+=1;
			}
			
			if(PlayerPrefs.GetString("0x21") != complete6) {
				var b7f = b7.position.y - 10;
				Vector3 b7nV3 = b7.position;
				b7nV3.y = b7f;
				b7.position = b7nV3;
				checkfail+=1;
			}
		}
		
		public virtual void  Update (){
			if (charge ==0) {
				charge = 1;
			}
			
			if (once ==0) {
				once = 1;
			}
			
			// This block runs only once randomcounter exceeds 3000 and then resets it, so the
			// level is recomputed only after the counter climbs past 3000 again.
			if(randomcounter > 3000) {
			
				// Example: jailfail 1 with checkfail 2 gives level 2. jailfail 0 with checkfail 2
				// matches no branch, so the GUI stays as it was.
				if(jailfail==1 || jailfail==2) {
					
					if (checkfail == 0){
						guiscript.enabled=true;	
						audiomoan=1;				
					}
					
					if (checkfail == 1) {
						guiscript.enabled=true;
						audiomoan=1;
					}
					
					if (checkfail == 2) {
						guiscript.enabled=true;	
						audiomoan=2;				
					}
					
					if (checkfail == 3) {
						guiscript.enabled=true;
						audiomoan=3;
					}
					if (checkfail == 4) {
						guiscript.enabled=true;
						audiomoan=3;
					}
					if (checkfail == 5) {
						guiscript.enabled=true;
						audiomoan=3;
					}
				} else {
					
					if (checkfail == 3) {
						guiscript.enabled=true;
						audiomoan=2;
					}
					if (checkfail == 4) {
						guiscript.enabled=true;
						audiomoan=3;
					}
					if (checkfail == 5) {
						guiscript.enabled=true;
						audiomoan=3;
					}
				}
				randomcounter=0;
			}
		}
	}
