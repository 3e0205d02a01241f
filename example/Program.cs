// The start: plays the engine's part for the lake chapter's title menu. It builds the menu the way the
// level wires it, clicks FX and Start through the stand-in's input, runs frames through the host loop
// and prints what the scripts did.
using System;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Parents the object before setting its position, and the position is given in world
    /// coordinates, so a child such as Oars lands at its given point wherever its parent is.
    /// </summary>
    static GameObject Make(string name, Vector3 position, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = position;
        return g;
    }

    /// <summary>
    /// Every button gets the same box collider, 0.8 high. The stacked buttons sit 1 unit apart in y
    /// (Start 51, Continue 50, FX 49), so their boxes never overlap.
    /// </summary>
    static GameObject Button(string name, Vector3 position)
    {
        var g = Make(name, position);
        g.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.8f, 0.2f);
        return g;
    }

    // Where a point in front of the camera shows on the screen, for a click on it.
    static Vector2 ScreenPoint(Camera cam, Vector3 world)
    {
        Vector3 local = cam.transform.InverseTransformPoint(world);
        float half = Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
        // This is a perspective projection, so local.z must be positive, with the point in front
        // of the camera. For Start seen from the unrotated menu camera at (1000, 50, 0), local is
        // (0, 1, 10). With a 60 degree field of view, half is about 0.577, which gives x 512 and y
        // 384 * (1 + 0.1 / 0.577), about 450, counted up from the bottom.
        return new Vector2(Screen.width * 0.5f * (1 + local.x / local.z / (half * cam.aspect)), Screen.height * 0.5f * (1 + local.y / local.z / half));
    }

    static void Click(Camera cam, GameObject button)
    {
        // Input.Click only marks the press for the next frame. Host.Frame runs that frame, and its
        // EndFrame clears the press, so each click is seen in exactly one frame.
        Input.Click(ScreenPoint(cam, button.transform.position));
        Host.Frame();
    }

    // Which way the overlay went between two readings of FadeInOut's alpha.
    static string Way(float before, float after) => after > before ? "fading out" : after < before ? "fading in" : "still";

    static void Main()
    {
        // The screen size feeds both ScreenPoint and the stub GUI's y flip, so it is set before
        // anything is clicked.
        Screen.width = 1024;
        Screen.height = 768;
        RenderSettings.skybox = new Material(Shader.Find("RenderFX/Skybox"));

        // The menu camera and its buttons sit far out at x 1000, each button 10 units ahead of the
        // camera along z. Help is 2 units to the side of Continue.
        var menucam = Make("MenuCamera", new Vector3(1000, 50, 0)).AddComponent<Camera>();
        var startButton = Button("Start", new Vector3(1000, 51, 10));
        Button("Continue", new Vector3(1000, 50, 10));
        var fxButton = Button("FX", new Vector3(1000, 49, 10));
        Button("Help", new Vector3(1002, 50, 10));

        var maincam = Make("Main Camera", Vector3.zero);
        maincam.tag = "MainCamera";
        maincam.AddComponent<Camera>();
        var fade = maincam.AddComponent<FadeInOut>();
        fade.fadeOutTexture = new Texture2D(1, 1);

        // Player, car, boat and music start inactive; SetActiveRecursively also turns off the
        // boat's Oars child. The prints below report which of them are on after Start is clicked.
        var player = Make("APlayer", new Vector3(1042.444f, 8, -18.7f));
        player.active = false;
        var car = Make("Jeep", new Vector3(5, 5, 5));
        car.active = false;
        var boat = Make("Boat", new Vector3(20, 0, 0));
        Make("Oars", new Vector3(20, 0, 1), boat);
        boat.SetActiveRecursively(false);
        var mainsound = Make("MenuMusic", Vector3.zero);
        mainsound.active = false;

        var title = Make("TitleMenu", Vector3.zero);
        var fxtext = Make("FXText", Vector3.zero, title).AddComponent<TextMesh>();
        var guide = Make("Guide", new Vector3(10, 0, 0), title);
        // The script's fields are filled right after AddComponent and before any Host.Frame. Awake
        // runs only when a frame flushes its queue, so every field is set by the time Awake and
        // Start run.
        var menu = title.AddComponent<chapter2start>();
        menu.menucam = menucam;
        menu.maincam = maincam;
        menu.car = car;
        menu.alplayer = player;
        menu.boat = boat;
        menu.start = title;
        menu.guide = guide.transform;
        menu.audiobeep = title.AddComponent<AudioSource>();
        menu.fxtext = fxtext;
        menu.mainsound = mainsound;
        var quality = title.AddComponent<MenuQuality>();
        quality.maincam = maincam;

        // A frame with no delta given advances time by Time.fixedDeltaTime, 0.02 s, so these 10
        // frames are 0.2 s of game time.
        Host.Frames(10);
        Console.WriteLine("title menu up: FX label \"" + fxtext.text + "\", enhance pref " + PlayerPrefs.GetInt("enhance") +
            ", audio volume " + AudioListener.volume.ToString("0.00") + ", fade alpha " + fade.CurrentAlpha.ToString("0.00"));

        Click(menucam, fxButton);
        Console.WriteLine("clicked FX: label \"" + fxtext.text + "\", enhance pref " + PlayerPrefs.GetInt("enhance"));

        // Twenty more frames add 0.4 s of game time after the frame the FX click ran in.
        Host.Frames(20);
        Console.WriteLine("after 30 frames: field of view " + maincam.camera.fieldOfView + ", audio volume " + AudioListener.volume.ToString("0.00") +
            ", fade alpha " + fade.CurrentAlpha.ToString("0.00") + ", music on " + mainsound.activeSelf);

        // The alpha is read before the click, so Way can tell which way the overlay moved across
        // the click frame and the 50 frames after it.
        float alpha = fade.CurrentAlpha;
        Click(menucam, startButton);
        Host.Frames(50);
        Console.WriteLine("clicked Start, 50 frames on: fade alpha " + fade.CurrentAlpha.ToString("0.00") + " (" + Way(alpha, fade.CurrentAlpha) + "), audio volume " +
            AudioListener.volume.ToString("0.00") + ", player active " + player.activeSelf + ", menu there " + (title != null));

        alpha = fade.CurrentAlpha;
        // At 0.02 s each, 51 frames are 1.02 s more. The alpha was read again just before, so this
        // Way covers only this stretch.
        Host.Frames(51);
        Console.WriteLine("after the Start delay: player at " + player.transform.position + ", player active " + player.activeSelf +
            ", car active " + car.activeSelf + ", boat active " + boat.activeSelf + ", menu there " + (title != null) +
            ", main camera on " + maincam.camera.enabled + ", fade alpha " + fade.CurrentAlpha.ToString("0.00") + " (" + Way(alpha, fade.CurrentAlpha) + ")");
        // Counts the exceptions thrown by script methods and coroutines, which Host caught and
        // logged while the run went on.
        Console.WriteLine("script errors: " + Host.errors.Count);
    }
}
