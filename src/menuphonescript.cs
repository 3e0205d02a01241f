/*
 * Runs an in-game phone menu. It opens and closes on the static fire.menuon signal and turns left
 * clicks on named colliders, seen through the menu camera, into actions: save, load, restart,
 * screen recording, a mirror object, resolution and look or move sensitivity. Most actions take
 * two steps: a prompt button sets yesnomode and raises the yes and no buttons, then a later yes
 * click acts on that mode, and Clear resets tints and button heights between steps. State carries
 * across frames and level reloads through static fields and PlayerPrefs. Setting "load" to 1
 * before a reload makes the next scene's first Updates call Load, which reads back the positions
 * Save wrote. Recording state lives in the heights of reccube, rescube and stopcube, and recoff
 * defers shutting down screenrec to the next Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuphonescript : MonoBehaviour
{
	/// <summary>
	/// Switched off while the menu is open and on when it closes. The save handler also turns it
	/// on, and the restart handler looks up chapter2checkscript on it.
	/// </summary>
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cambase;
	public Camera newcammenu;
	[System.NonSerialized]
	static public int HDset;
	/// <summary>
	/// Camera for the menu. It is active while menu is 0, and Update casts its click rays from it.
	/// </summary>
	public Camera cammenu;
	/// <summary>
	/// Confirm buttons. A prompt button raises them to local y 0.1501371, and Clear moves them back
	/// to 10.150137.
	/// </summary>
	public Transform yes;
	public Transform no;
	public Transform load;
	public Transform cam;
	public Transform QuitButton;
	/// <summary>
	/// Capture size choices. hi, md and lo set yesnomode 4, 5 and 6, which the yes click turns into
	/// rescube heights 2, 1 and 0.
	/// </summary>
	public Transform hi;
	public Transform lo;
	public Transform md;
	public Transform pinp;
	public Transform facebook;
	public Transform alvitra;
	public Transform sensitivity;
	public Transform inverty;	
	public TextMesh statustext;
	/// <summary>
	/// Counts Updates up to 5. While it is under 5, every frame checks the "load" pref, so a
	/// pending load is applied on each of the scene's first five frames.
	/// </summary>
	public int open;
	public GameObject react;
	public Transform returnm;
	public Transform save;
	public GameObject boat;
	public AudioSource beep;

	public int set1L;
	public int set1R;
	/// <summary>
	/// Pending action for the next yes click: 1 load, 2 save, 3 restart, 4 to 6 start or stop
	/// recording. The yes handler does not reset it.
	/// </summary>
	public int yesnomode;
	[System.NonSerialized]
	static public int menu;
	public GameObject screenrec;
	
	/// <summary>
	/// Its y is read as the recording flag by OnApplicationPause, Update and the yes handler, and
	/// this class only ever sets it to 0 or 1.
	/// </summary>
	public Transform reccube;
	/// <summary>
	/// Its y of 2, 1 or 0 holds the chosen capture size, and only the recording branches of the yes
	/// handler write it.
	/// </summary>
	public Transform rescube;
	/// <summary>
	/// Update treats a y of 1 as a stop request and puts it back to 0 after stopping.
	/// </summary>
	public Transform stopcube;
	/// <summary>
	/// One-frame flag. It is set to 1 wherever recording stops, and Update clears it after hiding
	/// rec and deactivating screenrec.
	/// </summary>
	public int recoff;
	public GameObject rec;
	public Transform aplayer;
	public Transform playercamera;
	public Transform playerhead;
	public Transform jeep;
	/// <summary>
	/// Save stores the world positions of these four and of girl under their own keys, and Load
	/// writes them back.
	/// </summary>
	public Transform skelA;
	public Transform skelB;
	public Transform skelC;
	public Transform skelD;
	public Transform girl;
	[System.NonSerialized]
	static public int saving;
	[System.NonSerialized]
	static public int loading;
	public int sensemenu;
	[System.NonSerialized]
	static public int mirrorcreate;
	public Transform mirror;
	public GameObject Mplace;
	/// <summary>
	/// Frame counter capped at 20. When it reads 10, the mirror picked up in Start is deactivated.
	/// </summary>
	public int camonce;
	[System.NonSerialized]
	static public Transform newmirror;
	[System.NonSerialized]
	static public int nullmirror;
	/// <summary>
	/// senseactive and senseclose swap these two. Each call activates one and deactivates the
	/// other.
	/// </summary>
	public GameObject sense;
	public GameObject objective;
	
	/// <summary>
	/// Unity calls this with pause true when the application is paused and false when it resumes.
	/// Only the pause case does any work.
	/// </summary>
	public void OnApplicationPause( bool  pause   )
	{
		if ( pause )
		{
			// reccube's height is the recording flag: 0 means not recording, 1 means recording.
			// The temporary clip is deleted only when nothing is recording. Recording is then
			// forced off, the "rec" indicator hidden and the menu tint reset; recoff switches
			// screenrec off on the next Update.
			if ( reccube.position.y == 0 && System.IO.File.Exists ( Application.persistentDataPath + "/tempFile.mp4" ) )
				System.IO.File.Delete ( Application.persistentDataPath + "/tempFile.mp4");
			
			var  recPos   =   reccube.position;
			recPos.y = 0;
			reccube.position = recPos;
			// GameObject.Find returns only active objects, so rec may be null and is checked.
			rec = GameObject.Find ( "rec");
			if ( rec != null  )
				rec.GetComponent<MeshRenderer>().enabled = false;
			recoff = 1;
			Clear ();
		}
	}
	
	
	/// <summary>
	/// Starts the scene with the menu closed. Every listed button gets the idle tint, and quit, hi,
	/// lo and md go to local y 10.150137, the height Clear also uses.
	/// </summary>
	public void Start (  )
	{
		camonce = 0;
		// Picks up an existing object named Mirror(Clone) into the static newmirror and activates
		// it. Update deactivates it again when camonce reaches 10.
		if ( GameObject.Find ( "Mirror(Clone)")  != null   )
		{
			newmirror = GameObject.Find ( "Mirror(Clone)").transform;
			if ( newmirror ) 
				newmirror.active = true;
		}
		
		menu = 1;
		// The idle tint is grey 0.65 at alpha 0.5. Selected buttons use grey 0.7 at alpha 1, and
		// the toggle buttons compare against that selected value.
		cam.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		load.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		QuitButton.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		hi.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		lo.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		md.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		facebook.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		pinp.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		returnm.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		save.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		sensitivity.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		alvitra.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		inverty.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		
		var  quitPos   =   QuitButton.transform.localPosition;
		quitPos.y = 10.150137f;
		QuitButton.transform.localPosition = quitPos;
		var  hiPos   =   hi.transform.localPosition;
		hiPos.y = 10.150137f;
		hi.transform.localPosition = hiPos;
		var  loPos   =   lo.transform.localPosition;
		loPos.y = 10.150137f;
		lo.transform.localPosition = loPos;
		var  mdPos   =   md.transform.localPosition;
		mdPos.y = 10.150137f;
		md.transform.localPosition = mdPos;
		set1L = 0;
		set1R = 0;
	}


	/// <summary>
	/// Coroutine started by the yes handler in mode 2. The PlayerPrefs writes run in
	/// StartCoroutine's first step, before the 0.5 s wait.
	/// </summary>
	public IEnumerator Save (  )
	{
		saving = 1;
		// With boat active, a fixed point is stored in place of the player's position. Otherwise y
		// gets 0.01 added, so a player at y 5.2 is stored as 5.21.
		if (!boat.active)
		{
			PlayerPrefs.SetFloat("PlayerX", aplayer.transform.position.x);
			PlayerPrefs.SetFloat("PlayerY", aplayer.transform.position.y + 0.01f);
			PlayerPrefs.SetFloat("PlayerZ", aplayer.transform.position.z);
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetFloat("PlayerX", 1042.444f );
			PlayerPrefs.SetFloat("PlayerY", 8.1197f);
			PlayerPrefs.SetFloat("PlayerZ", -18.46f);
			PlayerPrefs.Save();
		}
		
		// The jeep's y is stored 2 higher than its current height, so Load puts it 2 units above
		// where it was saved.
		PlayerPrefs.SetFloat("jeepX", jeep.transform.position.x);
		PlayerPrefs.SetFloat("jeepY", jeep.transform.position.y + 2);
		PlayerPrefs.SetFloat("jeepZ", jeep.transform.position.z);
		// These are quaternion components, not Euler angles; Load writes all four back.
		PlayerPrefs.SetFloat("jeepRX", jeep.transform.rotation.x);
		PlayerPrefs.SetFloat("jeepRY", jeep.transform.rotation.y);
		PlayerPrefs.SetFloat("jeepRZ", jeep.transform.rotation.z);
		PlayerPrefs.SetFloat("jeepRW", jeep.transform.rotation.w);
		
		
		PlayerPrefs.SetFloat("skelAX", skelA.transform.position.x);
		PlayerPrefs.SetFloat("skelAY", skelA.transform.position.y);
		PlayerPrefs.SetFloat("skelAZ", skelA.transform.position.z);
		PlayerPrefs.SetFloat("skelBX", skelB.transform.position.x);
		PlayerPrefs.SetFloat("skelBY", skelB.transform.position.y);
		PlayerPrefs.SetFloat("skelBZ", skelB.transform.position.z);
		PlayerPrefs.SetFloat("skelCX", skelC.transform.position.x);
		PlayerPrefs.SetFloat("skelCY", skelC.transform.position.y);
		PlayerPrefs.SetFloat("skelCZ", skelC.transform.position.z);
		PlayerPrefs.SetFloat("skelDX", skelD.transform.position.x);
		PlayerPrefs.SetFloat("skelDY", skelD.transform.position.y);
		PlayerPrefs.SetFloat("skelDZ", skelD.transform.position.z);
		
		PlayerPrefs.SetFloat("girlX", girl.transform.position.x);
		PlayerPrefs.SetFloat("girlY", girl.transform.position.y);
		PlayerPrefs.SetFloat("girlZ", girl.transform.position.z);
		
		PlayerPrefs.Save();
		
		print ("save()called");
			// cam1 is switched on by the yes handler before this coroutine starts. It is switched
			// off 0.5 s after the prefs are written, unless the menu has closed by then.
			yield return new WaitForSeconds ( 0.5f );
			if ( menu == 0)
				cam1.active = false;
		
	}


	/// <summary>
	/// Reads every key Save writes and moves the objects to those values. Update calls it on each
	/// of the first five frames while the "load" pref is 1. Each component is written back one at a
	/// time, re-reading the transform in between, so the end result is the whole stored vector or
	/// quaternion.
	/// </summary>
	public void Load (  )
	{
		loading = 1;
		var  playerPos   =   aplayer.transform.position;
		playerPos.x = PlayerPrefs.GetFloat("PlayerX");
		aplayer.transform.position = playerPos;
		playerPos = aplayer.transform.position;
		playerPos.y = PlayerPrefs.GetFloat("PlayerY");
		aplayer.transform.position = playerPos;
		playerPos = aplayer.transform.position;
		playerPos.z = PlayerPrefs.GetFloat("PlayerZ");
		aplayer.transform.position = playerPos;

		var  jeepPos   =   jeep.transform.position;
		jeepPos.x = PlayerPrefs.GetFloat("jeepX");
		jeep.transform.position = jeepPos;
		jeepPos = jeep.transform.position;
		jeepPos.y = PlayerPrefs.GetFloat("jeepY");
		jeep.transform.position = jeepPos;
		jeepPos = jeep.transform.position;
		jeepPos.z = PlayerPrefs.GetFloat("jeepZ");
		jeep.transform.position = jeepPos;

		var  jeepRot   =   jeep.transform.rotation;
		jeepRot.x = PlayerPrefs.GetFloat("jeepRX");
		jeep.transform.rotation = jeepRot;
		jeepRot = jeep.transform.rotation;
		jeepRot.y = PlayerPrefs.GetFloat("jeepRY");
		jeep.transform.rotation = jeepRot;
		jeepRot = jeep.transform.rotation;
		jeepRot.z = PlayerPrefs.GetFloat("jeepRZ");
		jeep.transform.rotation = jeepRot;
		jeepRot = jeep.transform.rotation;
		jeepRot.w = PlayerPrefs.GetFloat("jeepRW");
		jeep.transform.rotation = jeepRot;
		
		var  skelAPos   =   skelA.transform.position;
		skelAPos.x = PlayerPrefs.GetFloat("skelAX");
		skelA.transform.position = skelAPos;
		skelAPos = skelA.transform.position;
		skelAPos.y = PlayerPrefs.GetFloat("skelAY");
		skelA.transform.position = skelAPos;
		skelAPos = skelA.transform.position;
		skelAPos.z = PlayerPrefs.GetFloat("skelAZ");
		skelA.transform.position = skelAPos;
		
		var  skelBPos   =   skelB.transform.position;
		skelBPos.x = PlayerPrefs.GetFloat("skelBX");
		skelB.transform.position = skelBPos;
		skelBPos = skelB.transform.position;
		skelBPos.y = PlayerPrefs.GetFloat("skelBY");
		skelB.transform.position = skelBPos;
		skelBPos = skelB.transform.position;
		skelBPos.z = PlayerPrefs.GetFloat("skelBZ");
		skelB.transform.position = skelBPos;
		
		var  skelCPos   =   skelC.transform.position;
		skelCPos.x = PlayerPrefs.GetFloat("skelCX");
		skelC.transform.position = skelCPos;
		skelCPos = skelC.transform.position;
		skelCPos.y = PlayerPrefs.GetFloat("skelCY");
		skelC.transform.position = skelCPos;
		skelCPos = skelC.transform.position;
		skelCPos.z = PlayerPrefs.GetFloat("skelCZ");
		skelC.transform.position = skelCPos;
		
		var  skelDPos   =   skelD.transform.position;
		skelDPos.x = PlayerPrefs.GetFloat("skelDX");
		skelD.transform.position = skelDPos;
		skelDPos = skelD.transform.position;
		skelDPos.y = PlayerPrefs.GetFloat("skelDY");
		skelD.transform.position = skelDPos;
		skelDPos = skelD.transform.position;
		skelDPos.z = PlayerPrefs.GetFloat("skelDZ");
		skelD.transform.position = skelDPos;
		
		var  girlPos   =   girl.transform.position;
		girlPos.x = PlayerPrefs.GetFloat("girlX");
		girl.transform.position = girlPos;
		girlPos = girl.transform.position;
		girlPos.y = PlayerPrefs.GetFloat("girlY");
		girl.transform.position = girlPos;
		girlPos = girl.transform.position;
		girlPos.z = PlayerPrefs.GetFloat("girlZ");
		girl.transform.position = girlPos;
		
		// GetFloat returns 0 for a missing key, so a PlayerX of 0 is taken as no save and the
		// level is reloaded with "load" cleared, so the new scene does not call Load again. The
		// positions above have already been applied by then.
		if ( PlayerPrefs.GetFloat("PlayerX") == 0)
		{
			PlayerPrefs.SetInt("load", 0);
			Application.LoadLevel ( Application.loadedLevel);
		}
		print ("load phonemenu");		
	}


	/// <summary>
	/// Returns the menu to its idle look. It resets the tint of most buttons and moves quit, hi,
	/// lo, md, yes and no to local y 10.150137. It leaves the tints of pinp and inverty alone, so
	/// their toggle tint persists between clicks, and it leaves yesnomode unchanged.
	/// </summary>
	public void Clear (  )
	{
		cam.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		load.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		QuitButton.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		hi.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		lo.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		md.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		facebook.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		returnm.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		save.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		sensitivity.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		alvitra.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
		
		var  quitPos   =   QuitButton.transform.localPosition;
		quitPos.y = 10.150137f;
		QuitButton.transform.localPosition = quitPos;
		var  hiPos   =   hi.transform.localPosition;
		hiPos.y = 10.150137f;
		hi.transform.localPosition = hiPos;
		var  loPos   =   lo.transform.localPosition;
		loPos.y = 10.150137f;
		lo.transform.localPosition = loPos;
		var  mdPos   =   md.transform.localPosition;
		mdPos.y = 10.150137f;
		md.transform.localPosition = mdPos;
		var  yesPos   =   yes.transform.localPosition;
		yesPos.y = 10.150137f;
		yes.transform.localPosition = yesPos;
		var  noPos   =   no.transform.localPosition;
		noPos.y = 10.150137f;
		no.transform.localPosition = noPos;
	}


	/// <summary>
	/// Opens the menu. It swaps cam1 for cammenu, sets menu to 0 so Update reads clicks, and clears
	/// fire.menuon so the request is handled once.
	/// </summary>
	public void menuoncall (  )
	{
		cammenu.active = true;
		cam1.active = false;
		menu = 0;
		fire.menuon = 0;
	}


	/// <summary>
	/// Closes the menu the opposite way and keeps fire.holdfire at 1 for 0.5 s after closing.
	/// StartCoroutine runs up to the first yield at once, so menuon is already 0 by the next Update
	/// and only one copy starts.
	/// </summary>
	public IEnumerator menuoffcall (  )
	{
		cammenu.active = false;
		cam1.active = true;
		menu = 1;
		fire.menuon = 0;
		fire.holdfire = 1;
		yield return new WaitForSeconds ( 0.5f );
		fire.holdfire = 0;
	}


	public void senseactive (  )
	{
		sense.active = true;
		objective.active = false;
	}


	public void senseclose (  )
	{
		sense.active = false;
		objective.active = true;
	}


	/// <summary>
	/// Each frame it handles mirror and load requests, keeps the recording flags in step and opens
	/// or closes the menu. While menu is 0, it sends a left click along a 150-unit ray from cammenu
	/// to the handler named by the collider hit. The handlers are separate ifs on the collider
	/// name, not else-ifs, so every block whose name matches runs.
	/// </summary>
	public void Update (  )
	{
		if ( nullmirror == 1)
		{
			if ( newmirror)
			{
				var  mirrorPos   =   newmirror.transform.position;
				mirrorPos.y = 100;
				newmirror.transform.position = mirrorPos;
				newmirror.transform.parent = null;
			}
			nullmirror = 0;
		}
		
		// camonce passes 10 only once per scene because it stops growing at 20, so this
		// deactivation happens once.
		if ( (camonce==10) && newmirror)
		{
			newmirror.active = false;
		}
		if ( camonce < 20)
			camonce ++;
		
		if ( open < 5)
		{
			if ( PlayerPrefs.GetInt("load") == 1)
			{
				print ( "load called" );
				Load (  );
			}
			open ++;
		}
		// While recording, this repaints the cam button red every frame, overriding the idle tint
		// Clear sets.
		if ( reccube.position.y == 1)
			cam.transform.renderer.material.color = new Color ( 1, 0.05f, 0.05f, 0.5f);
		
		if ( recoff == 1)
		{
			rec = GameObject.Find ( "rec");
			if(rec)
				rec.GetComponent<MeshRenderer>().enabled=false;
			
			screenrec.active = false;
			recoff = 0;
		}
		
		// Open and close requests are ignored while chapter2start.startmenulive is not 0.
		if ( chapter2start.startmenulive == 0)
		{
			if ( fire.menuon == 1)
			{
				beep.Play (  );
				menuoncall (  );
			}
			if ( fire.menuon == 2)
			{
				StartCoroutine ( menuoffcall (  ));
			}
		}
		if ( menu == 0)
		{
			if ( Input.GetMouseButtonDown ( 0 ))
			{
				var  ray    =   cammenu.ScreenPointToRay ( Input.mousePosition );
				var  hit    =   default( RaycastHit );
				// Only the first collider within 150 units along the menu camera's ray counts.
				if ( Physics.Raycast ( ray, out hit, 150 ))
				{
					if ( hit.collider.name == "HD")
					{
						// Toggles "HD". On uses chapter2start.Wres by Hres. Off divides both by
						// 1.5 and truncates, so 1920 by 1080 becomes 1280 by 720.
						// simplelook.resset is raised in both cases.
						if ( PlayerPrefs.GetInt("HD") == 1)
						{
							Screen.SetResolution ( ((int)(chapter2start.Wres/1.5f)), ((int)(chapter2start.Hres/1.5f)), true);
							statustext.text = "High Resolution Off";
							HDset = 0;
							PlayerPrefs.SetInt("HD", 0);
							PlayerPrefs.Save (  );
						}
						else
						{
							statustext.text = "High Resolution On";
							Screen.SetResolution ( ((int)chapter2start.Wres), ((int)chapter2start.Hres), true);
							PlayerPrefs.SetInt("HD", 1);
							PlayerPrefs.Save (  );
							HDset = 1;
						}
						Clear (  );
						beep.Play (  );
						simplelook.resset = 1;
					}
					// Setting fire.menuon to 2 makes the next Update start menuoffcall, as long as
					// startmenulive is 0.
					if ( hit.collider.name == "Back")
					{
						statustext.text = "Menu";
						Clear (  );
						beep.Play (  );
						fire.menuon = 2;
					}
					if ( hit.collider.name == "no")
					{
						statustext.text = "Cancelled";
						Clear (  );
						beep.Play (  );
					}
					if ( hit.collider.name == "yes")
					{
						beep.Play (  );
						// Load: detaches newmirror, sets "load" to 1 and reloads the scene. The
						// new scene's Update then calls Load on its first frames.
						if ( yesnomode == 1)
						{
							if ( newmirror)
								newmirror.transform.parent = null;
							chapter2start.firstrun = 2;
							PlayerPrefs.SetInt("load", 1);
							PlayerPrefs.Save (  );
							simplelook.resset = 1;
							print ( "loadcalled2" );
							Application.LoadLevel ( Application.loadedLevel);
						}
						if ( yesnomode == 2)
						{
							statustext.text = "Saving Complete";
							print ( "savecalled" );
							cam1.active = true;
							StartCoroutine ( Save (  ));
						}
						// Restart: clears "load" so no Load follows the reset, shows and detaches
						// the mirror, then calls Resetload on the chapter2checkscript on cam1.
						if ( yesnomode == 3)
						{
							if ( newmirror)
							{
								newmirror.active = true;
								newmirror.transform.parent = null;
							}
							var  checkScript    =   ((chapter2checkscript)cam1.transform.GetComponent(typeof(chapter2checkscript)));
							PlayerPrefs.SetInt("load", 0);
							PlayerPrefs.Save (  );
							checkScript.Resetload (  );
						}
						// Modes 4, 5 and 6 differ only in the rescube height they set: 2, 1 and 0.
						// Each then toggles recording. A reccube at 0 goes to 1 and the rec
						// indicator is shown; a reccube at 1 goes to 0, and recoff lets Update
						// shut screenrec off.
						if ( yesnomode == 4)
						{
							statustext.text = "Recording";
							var  resPos   =   rescube.position;
							resPos.y = 2;
							rescube.position = resPos;
							screenrec.active = true;
							if ( reccube.position.y == 0)
							{
								var  recPos   =   reccube.position;
								recPos.y = 1;
								reccube.position = recPos;
								rec = GameObject.Find ( "rec");
								rec.GetComponent<MeshRenderer>().enabled=true;
							}
							else
							{
								var  recPos   =   reccube.position;
								recPos.y = 0;
								reccube.position = recPos;
								recoff = 1;
							}
						}
						if ( yesnomode == 5)
						{
							statustext.text = "Recording";
							var  resPos   =   rescube.position;
							resPos.y = 1;
							rescube.position = resPos;
							screenrec.active = true;
							if ( reccube.position.y == 0)
							{
								var  recPos   =   reccube.position;
								recPos.y = 1;
								reccube.position = recPos;
								rec = GameObject.Find ( "rec");
								rec.GetComponent<MeshRenderer>().enabled=true;
							}
							else
							{
								var  recPos   =   reccube.position;
								recPos.y = 0;
								reccube.position = recPos;
								recoff = 1;
							}
						}
						if ( yesnomode == 6)
						{
							statustext.text = "Recording";
							var  resPos   =   rescube.position;
							resPos.y = 0;
							rescube.position = resPos;
							screenrec.active = true;
							if ( reccube.position.y == 0)
							{
								var  recPos   =   reccube.position;
								recPos.y = 1;
								reccube.position = recPos;
								rec = GameObject.Find ( "rec");
								rec.GetComponent<MeshRenderer>().enabled=true;
							}
							else
							{
								var  recPos   =   reccube.position;
								recPos.y = 0;
								reccube.position = recPos;
								recoff = 1;
							}
						}
						// Runs after any yes mode and moves yes and no back down.
						Clear (  );
					}
					// Prompt buttons mark themselves selected, raise yes and no, and set
					// yesnomode. Nothing else happens until yes or no is clicked.
					if ( hit.collider.name == "Load")
					{
						Clear (  );
						statustext.text = "Load - Confirm";
						hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 0.1501371f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 0.1501371f;
						no.transform.localPosition = noPos;
						beep.Play (  );
						yesnomode = 1;
					}
					if ( hit.collider.name == "save")
					{
						Clear (  );
						statustext.text = "Save - Confirm";
						hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 0.1501371f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 0.1501371f;
						no.transform.localPosition = noPos;
						beep.Play (  );
						yesnomode = 2;
					}
					if ( hit.collider.name == "return")
					{
						Clear (  );
						statustext.text = "Restart";
						hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 0.1501371f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 0.1501371f;
						no.transform.localPosition = noPos;
						beep.Play (  );
						yesnomode = 3;
					}
					// While recording, cam stops at once with no prompt. Otherwise it opens a
					// prompt with mode 4, the same mode hi sets.
					if ( hit.collider.name == "cam")
					{
						beep.Play (  );
						if ( reccube.position.y == 1)
						{
							var  recPos   =   reccube.position;
							recPos.y = 0;
							reccube.position = recPos;
							recoff = 1;
							rec = GameObject.Find ( "rec");
							if(rec)
								rec.GetComponent<MeshRenderer>().enabled=false;
							Clear (  );
							statustext.text = "Recording Stopped";
						}
						else
						{
							Clear (  );
							statustext.text = "Begin Recording";
							hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
							yesnomode = 4;
							var  yesPos   =   yes.transform.localPosition;
							yesPos.y = 0.1501371f;
							yes.transform.localPosition = yesPos;
							var  noPos   =   no.transform.localPosition;
							noPos.y = 0.1501371f;
							no.transform.localPosition = noPos;
						}
					}
					// hi, lo and md do not call Clear. They only set the other two size buttons to
					// the idle tint, so other tints stay as they were.
					if ( hit.collider.name == "hi")
					{
						statustext.text = "High - Confirm";
						hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 0.1501371f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 0.1501371f;
						no.transform.localPosition = noPos;
						lo.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
						md.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
						beep.Play (  );
						yesnomode = 4;
					}
					if ( hit.collider.name == "lo")
					{
						statustext.text = "Low - Confirm";
						hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 0.1501371f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 0.1501371f;
						no.transform.localPosition = noPos;
						hi.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
						md.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
						beep.Play (  );
						yesnomode = 6;
					}
					if ( hit.collider.name == "md")
					{
						statustext.text = "Medium - Confirm";
						hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 0.1501371f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 0.1501371f;
						no.transform.localPosition = noPos;
						hi.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
						lo.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
						beep.Play (  );
						yesnomode = 5;
					}
					if ( hit.collider.name == "pinp")
					{
						Clear (  );
						// mirrorcreate and newmirror are static and keep their values across a
						// level reload. After a reload the mirror that is still there is moved,
						// re-parented and toggled; one that went with the old scene is made again.
						if ( mirrorcreate == 0 || !newmirror)
						{
							newmirror = ((Transform)Object.Instantiate ( mirror, Mplace.transform.position, Mplace.transform.rotation)) ;
							newmirror.transform.parent = Mplace.gameObject.transform;
							mirrorcreate = 1;
						}
						else
						{
							if ( newmirror)
							{
								newmirror.transform.position = Mplace.transform.position;
								newmirror.transform.rotation = Mplace.transform.rotation;
								newmirror.transform.parent = Mplace.gameObject.transform;
								newmirror.active = ! newmirror.active;
							}
						}
						
						// The button's tint flips between selected and idle on each click, by
						// comparison with the selected colour.
						statustext.text = "Picture in Picture";
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 10.150137f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 10.150137f;
						no.transform.localPosition = noPos;
						if ( hit.transform.renderer.material.color == new Color ( 0.7f, 0.7f, 0.7f, 1))
						{
							hit.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
							beep.Play (  );
						}
						else
						{
							hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
							beep.Play (  );
						}
					}
					// A selected tint goes with simplelook.invert at -1. Clicking again restores 1
					// and the idle tint.
					if ( hit.collider.name == "inverty")
					{
						statustext.text = "Invert Y";
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 10.150137f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 10.150137f;
						no.transform.localPosition = noPos;
						if ( hit.transform.renderer.material.color == new Color ( 0.7f, 0.7f, 0.7f, 1))
						{
							hit.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
							beep.Play (  );
							simplelook.invert = 1;
						}
						else
						{
							hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
							simplelook.invert = -1;
							beep.Play (  );
						}
					}
					// This block also matches "return" and runs after the one above on the same
					// click, so the status reads "Restart - Confirm" while yesnomode stays 3.
					if ( hit.collider.name == "return")
					{
						Clear (  );
						statustext.text = "Restart - Confirm";
						hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 0.1501371f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 0.1501371f;
						no.transform.localPosition = noPos;
						beep.Play (  );
					}
					// Flips its own tint, moves yes and no down, and opens an external web page
					// through Application.OpenURL. The "3cubes" block below follows the same steps
					// with another page.
					if ( hit.collider.name == "facebook")
					{
						Clear (  );
						statustext.text = "Like Us";
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 10.150137f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 10.150137f;
						no.transform.localPosition = noPos;
						if ( hit.transform.renderer.material.color == new Color ( 0.7f, 0.7f, 0.7f, 1))
						{
							hit.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
							beep.Play (  );
						}
						else
						{
							beep.Play (  );
							hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						}
						Application.OpenURL ( "https://www.social.example/studiopage?ref=stream");
					}
					if ( hit.collider.name == "3cubes")
					{
						Clear (  );
						statustext.text = "Other Games";
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 10.150137f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 10.150137f;
						no.transform.localPosition = noPos;
						if ( hit.transform.renderer.material.color == new Color ( 0.7f, 0.7f, 0.7f, 1))
						{
							hit.transform.renderer.material.color = new Color ( 0.65f, 0.65f, 0.65f, 0.5f);
							beep.Play (  );
						}
						else
						{
							beep.Play (  );
							hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						}
						Application.OpenURL ( "http://www.studio-games.example");
					}
					// Opens the sensitivity panel. Clear runs afterwards and sets this button back
					// to the idle tint.
					if ( hit.collider.name == "sensitivity")
					{
						beep.Play (  );
						hit.transform.renderer.material.color = new Color ( 0.7f, 0.7f, 0.7f, 1);
						var  yesPos   =   yes.transform.localPosition;
						yesPos.y = 10.150137f;
						yes.transform.localPosition = yesPos;
						var  noPos   =   no.transform.localPosition;
						noPos.y = 10.150137f;
						no.transform.localPosition = noPos;
						senseactive (  );
						Clear (  );
					}
					if ( hit.collider.name == "backS")
					{
						beep.Play (  );
						Clear (  );
						senseclose (  );
					}
					// Each look and move button stores its level, 1 to 5, under "looks" or
					// "moves", saves it, and re-applies both settings through sensechange.
					if ( hit.collider.name == "look1")
					{
						PlayerPrefs.SetInt("looks", 1);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "look2")
					{
						PlayerPrefs.SetInt("looks", 2);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "look3")
					{
						PlayerPrefs.SetInt("looks", 3);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "look4")
					{
						PlayerPrefs.SetInt("looks", 4);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "look5")
					{
						PlayerPrefs.SetInt("looks", 5);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "move1")
					{
						PlayerPrefs.SetInt("moves", 1);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "move2")
					{
						PlayerPrefs.SetInt("moves", 2);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "move3")
					{
						PlayerPrefs.SetInt("moves", 3);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "move4")
					{
						PlayerPrefs.SetInt("moves", 4);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
					if ( hit.collider.name == "move5")
					{
						PlayerPrefs.SetInt("moves", 5);
						PlayerPrefs.Save (  );
						beep.Play (  );
						sensechange (  );
					}
				}
			}
		}
		// A stopcube height of 1 stops recording the same way the cam button does. Putting
		// stopcube back to 0 makes the request act once.
		if ( stopcube.position.y == 1)
		{
			var  recPos   =   reccube.position;
			recPos.y = 0;
			reccube.position = recPos;
			recoff = 1;
			var  stopPos   =   stopcube.position;
			stopPos.y = 0;
			stopcube.position = stopPos;
			rec = GameObject.Find ( "rec");
			if(rec)
				rec.GetComponent<MeshRenderer>().enabled=false;
			Clear (  );
		}
		// When chapter2pulse.dead or chapter2checkscript.totalend is 1, an active recording is
		// stopped. The reccube check keeps this from repeating on later frames.
		if ( chapter2pulse.dead == 1 || chapter2checkscript.totalend == 1)
		{
			if ( reccube.position.y == 1)
			{
				var  recPos   =   reccube.position;
				recPos.y = 0;
				reccube.position = recPos;
				recoff = 1;
				rec = GameObject.Find ( "rec");
				if(rec)
					rec.GetComponent<MeshRenderer>().enabled=false;
			}
		}
	}


	/// <summary>
	/// Maps the stored levels to simplelook.sensel and sensem: looks 3 gives 0.85, and moves 5
	/// gives 1.25. A value outside 1 to 5, including 0 for a missing key, leaves that setting
	/// unchanged.
	/// </summary>
	public void sensechange (  )
	{
		if ( PlayerPrefs.GetInt("looks") == 1)
			simplelook.sensel = 0.5f;
		if ( PlayerPrefs.GetInt("looks") == 2)
			simplelook.sensel = 0.75f;
		if ( PlayerPrefs.GetInt("looks") == 3)
			simplelook.sensel = 0.85f;
		if ( PlayerPrefs.GetInt("looks") == 4)
			simplelook.sensel = 1;
		if ( PlayerPrefs.GetInt("looks") == 5)
			simplelook.sensel = 1.1f;
		if ( PlayerPrefs.GetInt("moves") == 1)
			simplelook.sensem = 0.25f;
		if ( PlayerPrefs.GetInt("moves") == 2)
			simplelook.sensem = 0.5f;
		if ( PlayerPrefs.GetInt("moves") == 3)
			simplelook.sensem = 0.75f;
		if ( PlayerPrefs.GetInt("moves") == 4)
			simplelook.sensem = 1;
		if ( PlayerPrefs.GetInt("moves") == 5)
			simplelook.sensem = 1.25f;
	}
}
