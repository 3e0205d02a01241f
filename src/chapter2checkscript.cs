using UnityEngine;

/// <summary>
/// Holds the chapter's story flags. Most of them are static, so they keep their values when the
/// scene reloads and have to be cleared by hand in Start, Reset and Resetload.
/// </summary>
public class chapter2checkscript : MonoBehaviour {

	public static int musiclevel = 1;//if set to 1 then the music uses 1/2 of the peak loudness, if set to 2 then 2/3 of peak loudness to allow the movement rock files to jump into action and still be heard
	
	public MotionBlur camblur;
	public int soundtime;
	public AudioSource soundbit;
	public AudioClip clip;
	public Transform key5d;
	public GameObject headghost;
	public GameObject mainsound;
	public Camera tcam;
	public static int moverocks;

	/// <summary>
	/// The masks are built from whatever layer1 and layer2 hold when the constructor runs. With the
	/// defaults 12 and 14 this gives 4096 and 16384.
	/// </summary>
	public chapter2checkscript()
	{
		layermask1 = 1 << layer1;
		layermask2 = 1 << layer2;
	}
	void Start()
	{
		musiclevel = 1;//set this to 1 if you wish the music to be 1/2 volume, or 2 for the music to be 2/3 volume
		// Statics are not reset by a scene load, so every chapter flag is zeroed here, including
		// the rock hit counters kept on fire.
		musicstart = 0; stalker = 0; moverocks = 0; firelit = 0; end = 0; zombiekill = 0; starttextgo = 0; totalend = 0; indi = 0; fire.rockhit1 = 0; fire.rockhit2 = 0; fire.rockhit3 = 0;
		stalker = 0;//triggers the band of spirits to hunt you down
		score2 = 0;//triggers the psychic abilities
		lidclose = 0;//triggers the coffin lid on the drawbridge cover to close
		
		// The starting background colour, fog colour and fog end distance are saved so that later
		// effects can put them back.
		preBcolor1 = camera.backgroundColor;
		preBcolor3 = RenderSettings.fogColor;
		predistance = RenderSettings.fogEndDistance;
		
		//text monitor info
		slides = GameObject.Find("lowerprojector");
		// Needs a scene object named "lowerprojector" that carries a chapter2slides component.
		// Without it, Find returns null and this line throws.
		chapter2slidec = (chapter2slides)slides.transform.GetComponent(typeof(chapter2slides));
		
		objectivetext.text = "Search the local fishing cabins\nand locate Dr Everett.\n\nLocal history indicates that this\nland was once home to several\nAmerican indian tribes.The area\nwas later turned into a gravel\nand sand quarry.";
	}
	/// <summary>
	/// Clears the same flags as Start, plus the boat lock and the first run flag, but leaves
	/// totalend untouched.
	/// </summary>
	void Reset()
	{
		chapter2start.firstrun = 0;//reset the gameworld
		musiclevel = 1;
		musicstart = 0; stalker = 0; moverocks = 0; firelit = 0; end = 0; zombiekill = 0; starttextgo = 0; chapter2boatlock.start = 0; indi = 0; fire.rockhit1 = 0; fire.rockhit2 = 0; fire.rockhit3 = 0;
	}
	/// <summary>
	/// Fades in and clears every flag, totalend included, then returns to the menus and reloads the
	/// current scene. The statics must be zeroed before LoadLevel because they survive it.
	/// </summary>
	public void Resetload()
	{
		Camera.main.SendMessage("fadeIn"); 
		chapter2start.firstrun = 0;//reset the gameworld
		musiclevel = 1;
		musicstart = 0; stalker = 0; moverocks = 0; firelit = 0; end = 0; zombiekill = 0; starttextgo = 0; chapter2boatlock.start = 0; indi = 0; totalend = 0; fire.rockhit1 = 0; fire.rockhit2 = 0; fire.rockhit3 = 0;
		chapter2start.startmenulive = 0;//return to the menus
		menuphonescript.menu = 0;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public int crashplay;
	public int endscreamplay;
	public int endtexttimer;
	
	public int layer1 = 12;
	public int layer2 = 14;
	public Color preBcolor1;
	public Color preBcolor3;
	public float predistance;
	public int layermask1;//ground layer
	public int layermask2;//lodges layer
	public LayerMask finalmask;
	
	public int score2;//this controls the score updates and leads to psychic abilities
	public static int indi;//this gives the current objective level of advancement
	
	public Camera thiscam;
	public TextMesh objectivetext;
	public Transform lighthouse;
	public int firedstarted;
	public GameObject splash;
    public ParticleEmitter splashwave;
    public ParticleEmitter fontain;
    public ParticleEmitter accent;
    public AudioSource audio2;
	public AudioSource beep;
	public AudioSource pickup;
	public AudioSource crash;
	public AudioSource endscream;
	public AudioSource endscream2;
	
	public AudioSource endmusic;
	
	public GameObject lightfire;
	public GameObject lighting;
	public GameObject rain;
	public GameObject armsreach;
	public GameObject firelines;
	
	public GameObject c1;
	public GameObject c2;
	public GameObject c3;
	public GameObject c4;
	public GameObject keys1;
	public GameObject hangingdoll;
	
	public GameObject arms;
	public int armstimer;
	public int armsactive;
	public GameObject girlghost;
	
	public Transform l1;//lodge 1
	public Transform l2;//lodge 2
	public Transform l3;//lodge 3
	public Transform l4;//lodge 4
	public Transform l5;//lodge 5
	public Transform l6;//lodge 6
	public Transform l7;//lodge 7
	public Transform l8;
	public Transform l9;
	public Transform l10;
	public Transform l12;
	
	public static int musicstart;
	public static int stalker;
	public static int firelit;
	public static int end;
	public static int zombiekill;
	
	public static int totalend;
	
	public int stalk;
	
	public GameObject zombie;
	public GameObject sheild;
	public GameObject zombiesmall;
	
	public int spear;
	public int axe;
	public int bow;
	public GameObject door1a;
	public GameObject door1b;
	
	public Transform door1needkey;
	public GameObject indians;
	public GameObject indianbits;
	public Transform lid;
	public int lidclose;
	public int lidtime;
	//script timers
	public int s1;
	public int s2;
	public int s3;
	public int s4;
	public int s5;
	public int s6;
	public int s7;
	public int s8;
	public int s9;
	public string lasttext;
	public int crystalfound;
	
	public int key1;
	public int key2;
	public int key3;
	public int key4;
	public int key5;
	
	public int headdress;
	public int arrow;
	public int pipe;
	public int smokepipe;
	public int crystal;
	
	public GameObject girl;
	public GameObject girlsmoke;
	
	public int findindianbits;
	
	public int dropindianbits;
	//doors and keys pairs
	public Transform door2needkey;
	public GameObject door2;
	public Transform door3needkey;
	public GameObject door3;
	public Transform door4needkey;
	public GameObject door4; 
	public Transform door5needkey;
	public GameObject door5;
	
	public Transform key4p;
	
	public GameObject finalcam;
	//lights
	public Color Bcolor1;
	public Color Bcolor3;
	
	public GameObject playerhands;
	
	public static int starttextgo;
	
	public GameObject slides;
	public chapter2slides chapter2slidec;
	public int notescollected;
	
	public GameObject chairfirst;
	public GameObject chairsecond;
	
	
}
