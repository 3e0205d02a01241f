/*
 * Builds a full phone-menu scene in Build and registers it as level 0, so a confirmed Load or
 * Restart rebuilds it and builds counts the rebuilds. Open resets the statics the menu reads,
 * builds, waits and then sets fire.menuon to raise the menu. Tap clicks through the menu camera at
 * a button's stored spot, so yes and no are hit only while the menu has lowered them into view.
 * The tests check status texts, PlayerPrefs, static settings and object states.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The phone menu (menuphonescript, chapter2looksensitivity, chapter2movesensitivity, chapter2ifmenuon).
public class PhoneMenuTests : Scene
{
    /// <summary>
    /// Each button's world position as B made it; the taps aim here even after the menu moves a
    /// button.
    /// </summary>
    readonly Dictionary<string, Vector3> at = new Dictionary<string, Vector3>();
    menuphonescript m;
    GameObject cam1, sense, objective, rec, screenrec;
    Light lamp;
    int builds;

    /// <summary>
    /// Each button is a 1.5 by 0.8 box at z 10 with a renderer, whose colour the sensitivity checks
    /// read.
    /// </summary>
    Transform B(string n, float x, float y, GameObject parent = null)
    {
        var b = Make(n, new Vector3(x, y, 10), parent);
        b.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.8f, 0.2f);
        b.AddComponent<MeshRenderer>();
        at[n] = b.transform.position;
        return b.transform;
    }

    // Clicks where the named button shows (yes and no show at y 0.15, hidden 10 units higher).
    void Tap(string n) => ClickOn(m.cammenu, at[n]);

    /// <summary>
    /// The statics outlive each test and each rebuilt scene, so they are zeroed here, with 1920 by
    /// 1080 set for the HD checks. Eleven frames let the scene start before menuon opens the menu
    /// on the next frame.
    /// </summary>
    void Open()
    {
        fire.menuon = fire.holdfire = 0;
        chapter2start.startmenulive = 0;
        chapter2start.Wres = 1920;
        chapter2start.Hres = 1080;
        menuphonescript.mirrorcreate = menuphonescript.nullmirror = 0;
        menuphonescript.newmirror = null;
        simplelook.invert = 1;
        simplelook.sensel = simplelook.sensem = 1;
        simplelook.resset = chapter2pulse.dead = chapter2checkscript.totalend = 0;
        builds = 0;
        Host.RegisterLevel(0, "chapter2", () => { builds++; Build(); });
        Build();
        Host.Frames(11);
        fire.menuon = 1;
        Host.Frame();
    }

    [Fact]
    public void SaveLoadAndRestart()
    {
        Open();
        Assert.True(m.cammenu.gameObject.activeSelf);
        Assert.False(cam1.activeSelf);
        Assert.Equal(0, menuphonescript.menu);
        Tap("Load"); // no save yet: the new scene reloads once more, then stays
        Tap("yes");
        // After the reload, builds is 2 and load is back at 0, so the second build did not reload
        // again.
        Host.Frames(10);
        Assert.Equal(2, builds);
        Assert.Equal(0, PlayerPrefs.GetInt("load"));
        fire.menuon = 1;
        Host.Frame();
        // Positions set just before saving; PlayerY is stored 0.01 above the player's 2.
        m.aplayer.position = new Vector3(7, 2, 9);
        m.jeep.position = new Vector3(30, 1, 4);
        m.jeep.rotation = Quaternion.Euler(0, 90, 0);
        m.girl.position = new Vector3(1, 0, 1);
        Tap("save");
        Tap("no");
        Assert.Equal("Cancelled", m.statustext.text);
        Assert.False(PlayerPrefs.HasKey("PlayerX"));
        Tap("yes"); // hidden again: hits nothing
        Assert.False(PlayerPrefs.HasKey("PlayerX"));
        Tap("save");
        Tap("yes");
        Assert.Equal("Saving Complete", m.statustext.text);
        Assert.Equal(2.01f, PlayerPrefs.GetFloat("PlayerY"));
        Tap("Load");
        Assert.Equal("Load - Confirm", m.statustext.text);
        Tap("yes");
        // A confirmed load with a save rebuilds once and leaves load at 1. One frame later the
        // player, jeep and girl are back where they were saved, with the jeep 2 units higher, at y
        // 3.
        Assert.Equal(3, builds);
        Assert.Equal(1, PlayerPrefs.GetInt("load"));
        Host.Frame();
        Assert.Equal(new Vector3(7, 2.01f, 9), m.aplayer.position);
        Assert.Equal(new Vector3(30, 3, 4), m.jeep.position);
        Assert.Equal(Quaternion.Euler(0, 90, 0), m.jeep.rotation);
        Assert.Equal(new Vector3(1, 0, 1), m.girl.position);

        Host.Frames(10);
        // These flags are set so the restart can be seen zeroing them.
        chapter2checkscript.stalker = chapter2checkscript.firelit = chapter2checkscript.end = 1;
        fire.menuon = 1;
        Host.Frame();
        Tap("return");
        Assert.Equal("Restart - Confirm", m.statustext.text);
        Tap("yes");
        Assert.Equal(4, builds);
        Assert.Equal(0, PlayerPrefs.GetInt("load"));
        Assert.Equal(0, chapter2checkscript.stalker + chapter2checkscript.firelit + chapter2checkscript.end);
        Host.Frames(5);
        // After a restart the player is back at its built position 5, 1, 5, not at the save.
        Assert.Equal(new Vector3(5, 1, 5), m.aplayer.position);

        fire.menuon = 1;
        Host.Frame();
        // Back closes the menu, turns cam1 on, sets menu to 1 and holds fire for fewer than 25
        // frames.
        Tap("Back");
        Host.Frame();
        Assert.False(m.cammenu.gameObject.activeSelf);
        Assert.True(cam1.activeSelf);
        Assert.Equal(1, menuphonescript.menu);
        Assert.Equal(1, fire.holdfire);
        Host.Frames(25);
        Assert.Equal(0, fire.holdfire);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SettingsChangeResolutionInvertAndSensitivity()
    {
        Open();
        // The menu lamp is off while the menu is open; chapter2ifmenuon turns it back on after
        // Back.
        Assert.False(lamp.enabled);
        // HD toggles between 1920 by 1080 and 1280 by 720, storing 1 or 0 in PlayerPrefs; turning
        // it on also sets HDset and resset to 1.
        Tap("HD");
        Assert.Equal((1920, 1080, 1, 1), (Screen.width, Screen.height, PlayerPrefs.GetInt("HD"), menuphonescript.HDset));
        Assert.Equal(1, simplelook.resset);
        Tap("HD");
        Assert.Equal((1280, 720, 0), (Screen.width, Screen.height, PlayerPrefs.GetInt("HD")));
        Assert.Equal("High Resolution Off", m.statustext.text);
        Tap("inverty");
        Assert.Equal(-1, simplelook.invert);
        Tap("inverty");
        Assert.Equal(1, simplelook.invert);

        Tap("look2"); // the panel is shut: hits nothing
        Assert.False(PlayerPrefs.HasKey("looks"));
        Tap("sensitivity");
        Assert.True(sense.activeSelf);
        Assert.False(objective.activeSelf);
        Tap("look2");
        Assert.Equal(0.75f, simplelook.sensel);
        Assert.Equal(1f, simplelook.sensem); // "moves" unset: unchanged
        // move5 sets the move scale to 1.25, and a frame later both chosen buttons show the
        // highlight colour while look4 does not.
        Tap("move5");
        Assert.Equal(1.25f, simplelook.sensem);
        Host.Frame();
        var on = new Color(1, 0.4f, 0.4f, 0.8f);
        Assert.Equal(on, GameObject.Find("look2").renderer.material.color);
        Assert.Equal(on, GameObject.Find("move5").renderer.material.color);
        Assert.NotEqual(on, GameObject.Find("look4").renderer.material.color);
        Tap("backS");
        Assert.False(sense.activeSelf);
        Assert.True(objective.activeSelf);

        Tap("Back");
        Host.Frame();
        Assert.True(lamp.enabled);
    }

    [Fact]
    public void RecordingPictureInPictureAndLinks()
    {
        Open();
        // md asks for confirmation first. yes starts recording, lifts rescube and reccube to y 1
        // and shows the recorder and the rec marker.
        Tap("md");
        Assert.Equal("Medium - Confirm", m.statustext.text);
        Tap("yes");
        Assert.Equal("Recording", m.statustext.text);
        Assert.Equal((1f, 1f), (m.rescube.position.y, m.reccube.position.y));
        Assert.True(screenrec.activeSelf && rec.renderer.enabled);
        Host.Frame();
        Assert.Equal(new Color(1, 0.05f, 0.05f, 0.5f), m.cam.renderer.material.color);
        // A second tap on cam stops without asking; the recorder object goes inactive one frame
        // after the marker hides.
        Tap("cam");
        Assert.Equal("Recording Stopped", m.statustext.text);
        Assert.False(rec.renderer.enabled);
        Host.Frame();
        Assert.False(screenrec.activeSelf);
        // cam with yes records again, now with rescube at y 2 and reccube at 1; pausing the
        // application stops it as the button does.
        Tap("cam");
        Tap("yes");
        Assert.Equal((2f, 1f), (m.rescube.position.y, m.reccube.position.y));
        m.OnApplicationPause(true);
        Assert.Equal(0f, m.reccube.position.y);
        Assert.False(rec.renderer.enabled);
        Host.Frame();
        Assert.False(screenrec.activeSelf);

        // The first pinp makes a Mirror clone under Mplace at its position; later taps hide and
        // show that same clone.
        Tap("pinp");
        var mirror = GameObject.Find("Mirror(Clone)").transform;
        Assert.Equal(m.Mplace.transform, mirror.parent);
        Assert.Equal(new Vector3(3, 1, 2), mirror.position);
        Assert.Equal("Picture in Picture", m.statustext.text);
        Tap("pinp");
        Assert.False(mirror.gameObject.activeSelf);
        Tap("pinp");
        Assert.True(mirror.gameObject.activeSelf);

        ClickOn(m.cammenu, new Vector3(5, -1, 10)); // beside every button
        Assert.Equal("Picture in Picture", m.statustext.text);
        // The two link buttons open their URLs in the order they are tapped.
        Tap("facebook");
        Tap("3cubes");
        Assert.Equal(new[] { "https://www.social.example/studiopage?ref=stream", "http://www.studio-games.example" }, Application.openedURLs);

        // The mirror went with the old scene at a restart: the button makes a new one.
        Tap("return");
        Tap("yes");
        // Eleven frames and menuon reopen the menu on the rebuilt scene.
        Host.Frames(11);
        fire.menuon = 1;
        Host.Frame();
        Tap("pinp");
        Assert.NotNull(GameObject.Find("Mirror(Clone)"));
        Assert.Empty(Host.errors);
    }

    // A running recording also stops on a stop request, on death and at the chapter's end.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void RecordingStopsOnRequestDeathOrEnd(int cause)
    {
        Open();
        Tap("cam");
        Tap("yes");
        // Each cause is expected to end the recording on the next frame, leaving reccube and
        // stopcube at y values that sum to 0.
        if (cause == 0) m.stopcube.position = Vector3.up;
        if (cause == 1) chapter2pulse.dead = 1;
        if (cause == 2) chapter2checkscript.totalend = 1;
        Host.Frame();
        Assert.Equal(0f, m.reccube.position.y + m.stopcube.position.y);
        Assert.False(rec.renderer.enabled);
        Host.Frame();
        Assert.False(screenrec.activeSelf);
        // Cleared because these statics would otherwise carry into the next test.
        chapter2pulse.dead = chapter2checkscript.totalend = 0;
    }

    [Fact]
    public void SavingOnTheBoatStoresTheDockPoint()
    {
        Open();
        // With the boat active, the save stores the fixed dock point instead of the player's
        // position.
        m.boat.active = true;
        Tap("save");
        Tap("yes");
        Assert.Equal(new Vector3(1042.444f, 8.1197f, -18.46f), new Vector3(PlayerPrefs.GetFloat("PlayerX"), PlayerPrefs.GetFloat("PlayerY"), PlayerPrefs.GetFloat("PlayerZ")));
        Tap("Back"); // closed before the save's half second is up: the game camera stays on
        Host.Frames(30);
        Assert.True(cam1.activeSelf);
    }

    /// <summary>
    /// Creates every object and button the menu's fields point to, and runs again on each level 0
    /// reload, replacing m and the cached objects. Button rows sit at y 3 and 1.5, and yes and no
    /// start 10 units above 0.15. The quality row is parented to an object at y -12. The look and
    /// move rows go under Sense, which starts inactive so its buttons cannot be hit until the panel
    /// opens.
    /// </summary>
    void Build()
    {
        var main = Make("Main Camera");
        main.tag = "MainCamera";
        main.AddComponent<Camera>();
        main.AddComponent<FadeInOut>();
        var g = Make("Phone");
        m = g.AddComponent<menuphonescript>();
        m.cammenu = Make<Camera>("PhoneCamera");
        m.beep = g.AddComponent<AudioSource>();
        m.statustext = Make<TextMesh>("Status");
        cam1 = m.cam1 = Make("cam1");
        // cam1 carries the chapter's story controller; its Start needs the level's projector.
        cam1.AddComponent<chapter2checkscript>().enabled = false;
        m.boat = Make("Boat");
        m.boat.active = false;
        m.aplayer = Make("APlayer", new Vector3(5, 1, 5)).transform;
        m.jeep = Make("Jeep", new Vector3(20, 0, 3)).transform;
        m.skelA = Make("SkelA").transform;
        m.skelB = Make("SkelB").transform;
        m.skelC = Make("SkelC").transform;
        m.skelD = Make("SkelD").transform;
        m.girl = Make("Girl", new Vector3(-4, 0, 8)).transform;
        m.reccube = Make("reccube").transform;
        m.rescube = Make("rescube").transform;
        m.stopcube = Make("stopcube").transform;
        rec = Make("rec");
        rec.AddComponent<MeshRenderer>().enabled = false;
        screenrec = m.screenrec = Make("ScreenRecorder");
        screenrec.active = false;
        m.mirror = Host.MakePrefab(Make("Mirror")).transform;
        m.Mplace = Make("Mplace", new Vector3(3, 1, 2));
        objective = m.objective = Make("Objective");
        sense = m.sense = Make("Sense");
        lamp = Make<Light>("MenuLight");
        lamp.gameObject.AddComponent<chapter2ifmenuon>();
        B("HD", -6, 3); B("Back", -4, 3);
        m.load = B("Load", -2, 3);
        m.save = B("save", 0, 3);
        m.returnm = B("return", 2, 3);
        m.cam = B("cam", 4, 3);
        m.pinp = B("pinp", 6, 3);
        m.inverty = B("inverty", -6, 1.5f);
        m.facebook = B("facebook", -4, 1.5f);
        m.alvitra = B("3cubes", -2, 1.5f);
        m.sensitivity = B("sensitivity", 0, 1.5f);
        m.yes = B("yes", -6, 0.15f);
        m.no = B("no", -4, 0.15f);
        // Raised after B stored their spots, so they start out of reach while Tap still aims at
        // where they show.
        m.yes.position += Vector3.up * 10;
        m.no.position += Vector3.up * 10;
        // The quality row's local y 10.150137 is where it shows.
        var quality = Make("Quality", new Vector3(0, -12, 10));
        m.hi = B("hi", -2, -1.85f, quality);
        m.md = B("md", 0, -1.85f, quality);
        m.lo = B("lo", 2, -1.85f, quality);
        m.QuitButton = B("Quit", 4, -1.85f, quality);
        // look i and move i sit at x 2i - 8, so look1 is at -6 and look5 at 2; each carries its
        // preset number as check.
        for (int i = 1; i <= 5; i++)
        {
            B("look" + i, 2 * i - 8, -3.5f, sense).gameObject.AddComponent<chapter2looksensitivity>().check = i;
            B("move" + i, 2 * i - 8, -5, sense).gameObject.AddComponent<chapter2movesensitivity>().check = i;
        }
        B("backS", 5, -3.5f, sense);
        sense.active = false;
    }
}
