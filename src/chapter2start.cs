/*
 * Runs the start menu: it fades audio in, answers clicks on menu buttons through a raycast from
 * the menu camera, and after Start or Continue counts frames before bringing up the game. Static
 * fields carry state across the scene reload that Continue triggers: firstrun tells the fresh load
 * which setup to apply, and Wres and Hres keep the screen size sampled before any resolution
 * change. Settings are kept in the PlayerPrefs keys enhance, HD and load. Until a button is
 * chosen, the player is pinned in place and the main camera's far clip stays zero.
 */
using System;
using UnityEngine;

[Serializable]
public class chapter2start : MonoBehaviour
{
	public Camera menucam;

	public GameObject maincam;

	public GameObject car;

	public GameObject alplayer;

	public GameObject head;

	public GameObject boat;

	public GameObject cone2;

	public Transform projectile;

	public GameObject start;

	public Transform guide;

	/// <summary>
	/// 1 slides the guide panel in toward local x 3.01, 0 slides it back out to 10; the Help button
	/// flips it.
	/// </summary>
	public int guidehit;

	/// <summary>
	/// Stays 0 until Start is clicked, then rises each frame; once above 100 the new game is set
	/// up.
	/// </summary>
	public int startpressed;

	/// <summary>
	/// Stays 0 until Continue is clicked, then rises each frame; once above 100 the scene reloads.
	/// </summary>
	public int continuepressed;

	public AudioSource audiobeep;

	public TextMesh fxtext;

	[NonSerialized]
	public static int startmenulive;

	public GameObject arms;

	/// <summary>
	/// Survives the reload: 1 after a new game, which also re-enables the boat, and 2 after
	/// Continue, which does not.
	/// </summary>
	[NonSerialized]
	public static int firstrun;

	/// <summary>
	/// Being static, it stops at 5 and keeps that value across reloads, so the screen size is
	/// sampled only in the first five frames after launch.
	/// </summary>
	[NonSerialized]
	public static int resonce;

	/// <summary>
	/// Because sampling ends before any resolution drop, the divide by 1.5 always starts from the
	/// full size, not from an already reduced one.
	/// </summary>
	[NonSerialized]
	public static float Wres;

	[NonSerialized]
	public static float Hres;

	/// <summary>
	/// Frames since this component started; on the fifth, the main sound object is switched on.
	/// </summary>
	public int FrameCount;

	public GameObject mainsound;

	public virtual void Start()
	{
		// Volume starts at zero and Update adds 0.01 per frame, so full volume takes 100 frames.
		AudioListener.volume = 0;
		startmenulive = 1;
		if (null != Camera.main) fadegui.fadetoblack = 1;
		RenderSettings.skybox.SetColor("_Tint", new Color32(127, 127, 127, 255));
		RenderSettings.fogColor = new Color32(31, 31, 31, 255);
		if (PlayerPrefs.GetInt("enhance") == 1) fxtext.text = "Enhanced Fog Effects   (ON) ";
		else fxtext.text = "Enhanced Fog Effects   (OFF)";
	}

	public virtual void Update()
	{
		// Raises volume until it reaches 1; once at 1 it stays there unless reduced below.
		if (!(AudioListener.volume >= 1)) AudioListener.volume += 0.01f;
		if (FrameCount == 5) mainsound.active = true;
		FrameCount++;
		if (resonce < 5)
		{
			Wres = (float)Screen.width;
			Hres = (float)Screen.height;
			resonce++;
		}

		if (UnityEngine.Input.deviceOrientation == DeviceOrientation.LandscapeLeft) Screen.orientation = UnityEngine.ScreenOrientation.LandscapeLeft;
		if (UnityEngine.Input.deviceOrientation == DeviceOrientation.LandscapeRight) Screen.orientation = UnityEngine.ScreenOrientation.LandscapeRight;
		fire.timer = 50;
		// Until Start or Continue is chosen, the player is reset to this spot every frame.
		if (startpressed == 0 && continuepressed == 0) alplayer.transform.position = new Vector3(1042.444f, 8, -18.7f);
		Ray ray;
		RaycastHit hit;
		// The panel moves 0.5 per frame, so going from 10 to 3.0, or back, takes 14 frames.
		if (guidehit == 1)
		{
			if (!(guide.transform.localPosition.x <= 3.01f))
			{
				Vector3 position = guide.transform.localPosition;
				position.x -= 0.5f;
				guide.transform.localPosition = position;
			}
		}
		else if (!(guide.transform.localPosition.x >= 10))
		{
			Vector3 position = guide.transform.localPosition;
			position.x += 0.5f;
			guide.transform.localPosition = position;
		}

		// Zeroed every frame; only the firstrun branches or the Start handler below give it a real
		// distance again.
		maincam.camera.farClipPlane = 0;
		// Reapplied every frame once set: view distance is 70 plus the shared adder, or 55 with
		// fog ending at the same point on quality levels 1 and 3.
		if (firstrun == 1)
		{
			maincam.camera.enabled = true;
			maincam.camera.farClipPlane = 70 + chapter2viewdistance.adder;
			if (MenuQuality.qualitylow == 1 || MenuQuality.qualitylow == 3)
			{
				maincam.camera.farClipPlane = 55 + chapter2viewdistance.adder;
				RenderSettings.fogEndDistance = 55 + chapter2viewdistance.adder;
			}

			alplayer.active = true;
			boat.SetActiveRecursively(true);
			startmenulive = 0;
			UnityEngine.Object.Destroy(start.gameObject);
		}

		// Same setup for a continued game, but the boat is left as it is.
		if (firstrun == 2)
		{
			maincam.camera.enabled = true;
			maincam.camera.farClipPlane = 70 + chapter2viewdistance.adder;
			if (MenuQuality.qualitylow == 1 || MenuQuality.qualitylow == 3)
			{
				maincam.camera.farClipPlane = 55 + chapter2viewdistance.adder;
				RenderSettings.fogEndDistance = 55 + chapter2viewdistance.adder;
			}

			alplayer.active = true;
			startmenulive = 0;
			UnityEngine.Object.Destroy(start.gameObject);
		}

		// Clicks count only while neither button is pending, so a second click cannot trigger
		// Start or Continue again; the ray reaches 70 units, and buttons are told apart by
		// collider name.
		if (UnityEngine.Input.GetMouseButtonDown(0) && startpressed == 0 && continuepressed == 0)
		{
			ray = menucam.camera.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 70))
			{
				if (hit.collider.name == "Help")
				{
					audiobeep.Play();
					if (guidehit == 1) guidehit = 0;
					else guidehit = 1;
				}

				if (hit.collider.name == "FX")
				{
					audiobeep.Play();
					// Flips the saved setting and writes it out at once, so the choice holds on
					// the next launch.
					if (PlayerPrefs.GetInt("enhance") == 1)
					{
						PlayerPrefs.SetInt("enhance", 0);
						fxtext.text = "Enhanced Fog Effects   (OFF)";
						PlayerPrefs.Save();
					}
					else
					{
						PlayerPrefs.SetInt("enhance", 1);
						fxtext.text = "Enhanced Fog Effects   (ON) ";
						PlayerPrefs.Save();
					}
				}

				if (hit.collider.name == "3cubes")
				{
					audiobeep.Play();
					Application.OpenURL("http://www.game-blog.example");
				}

				if (hit.collider.name == "like")
				{
					audiobeep.Play();
					Application.OpenURL("https://www.facebook.com/StudioPage?ref=stream");
				}

				if (hit.collider.name == "rate")
				{
					audiobeep.Play();
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
				}

				if (hit.collider.name == "Start")
				{
					audiobeep.Play();
					// SendMessage reaches any script on the main camera that has a fadeOut method.
					if (null != Camera.main) Camera.main.SendMessage("fadeOut");
					startpressed = 1;
				}

				if (hit.collider.name == "Continue")
				{
					audiobeep.Play();
					if (null != Camera.main) Camera.main.SendMessage("fadeOut");
					continuepressed = 1;
				}
			}
		}

		// Volume falls 0.015 per frame against the 0.01 fade-in above. On quality 1 or 3 the
		// counter jumps past 100 on the click frame; otherwise it passes 100 after 100 frames.
		if (continuepressed > 0)
		{
			AudioListener.volume -= 0.015f;
			continuepressed++;
			if (MenuQuality.qualitylow == 1 || MenuQuality.qualitylow == 3) continuepressed += 100;
		}

		if (continuepressed > 100)
		{
			maincam.camera.farClipPlane = 70 + chapter2viewdistance.adder;
			if (MenuQuality.qualitylow == 1 || MenuQuality.qualitylow == 3)
			{
				maincam.camera.farClipPlane = 55 + chapter2viewdistance.adder;
				RenderSettings.fogEndDistance = 55 + chapter2viewdistance.adder;
			}

			// firstrun is static, so setting it to 2 before reloading this scene makes the fresh
			// instance take the continued-game branch.
			PlayerPrefs.SetInt("load", 1);
			firstrun = 2;
			startmenulive = 0;
			// With HD off, the resolution drops to two thirds of the sampled size, for example
			// 1920x1080 to 1280x720; simplelook.resset is set to 1 in either case.
			if (PlayerPrefs.GetInt("HD") == 0)
			{
				Screen.SetResolution((int)(Wres / 1.5f), (int)(Hres / 1.5f), true);
				simplelook.resset = 1;
			}
			else simplelook.resset = 1;
			Application.LoadLevel(Application.loadedLevel);
		}

		if (startpressed > 0)
		{
			startpressed++;
			if (MenuQuality.qualitylow == 1 || MenuQuality.qualitylow == 3) startpressed += 100;
		}

		// Starts a new game: fades back in, moves the player to the spawn point, enables car and
		// boat, clears the death and pulse values, and sets firstrun to 1 so the camera settings
		// are kept on later frames.
		if (startpressed > 100)
		{
			if (null != Camera.main) Camera.main.SendMessage("fadeIn");
			maincam.camera.enabled = true;
			maincam.camera.farClipPlane = 70 + chapter2viewdistance.adder;
			if (MenuQuality.qualitylow == 1 || MenuQuality.qualitylow == 3)
			{
				maincam.camera.farClipPlane = 55 + chapter2viewdistance.adder;
				RenderSettings.fogEndDistance = 55 + chapter2viewdistance.adder;
			}

			alplayer.transform.position = new Vector3(0.349333f, 5.101333f, 1.020894f);
			alplayer.active = true;
			car.active = true;
			boat.SetActiveRecursively(true);
			firstrun = 1;
			CharacterMotor.die = 0;
			chapter2pulse.pulse = 0;
			chapter2pulse.dead = 0;
			chapter2checkscript.starttextgo = 0;
			startmenulive = 0;
			UnityEngine.Object.Destroy(start.gameObject);
			if (PlayerPrefs.GetInt("HD") == 0)
			{
				Screen.SetResolution((int)(Wres / 1.5f), (int)(Hres / 1.5f), true);
				simplelook.resset = 1;
			}
			else simplelook.resset = 1;
		}
	}
}
