/*
 * Drives the title menu through simulated clicks and frame steps, checking the fog toggle, the
 * help guide, the outside link, the start sequence and the continue path. BuildMenu places the
 * menu camera far from the origin with five buttons ten units in front of it, so each click aims
 * at one world point to pick one button. Static flags are zeroed first because statics outlive a
 * single test.
 */
using UnityEngine;
using Xunit;

// The title menu (chapter2start, chapter2enhancedfx).
public class TitleMenuTests : Scene
{
    Camera menucam;
    GameObject title, player, car, boat, guide, maincam;
    chapter2start menu;
    FadeInOut fade;

    void BuildMenu()
    {
        // Zeroing these shared statics makes every test begin from the same menu state, whichever
        // test ran before.
        chapter2start.firstrun = 0;
        chapter2start.resonce = 0;
        MenuQuality.qualitylow = 0;
        RenderSettings.skybox = new Material(Shader.Find("RenderFX/Skybox"));
        menucam = Make<Camera>("MenuCamera", new Vector3(1000, 50, 0));
        // Offsets from the camera: Start one unit up, Continue centred, FX one down, Help two
        // right, like two left; every click below aims at one of these points.
        foreach (var (name, x, y) in new[] { ("Start", 0, 1), ("Continue", 0, 0), ("FX", 0, -1), ("Help", 2, 0), ("like", -2, 0) })
            Button(name, new Vector3(1000 + x, 50 + y, 10));
        maincam = Make("Main Camera");
        maincam.tag = "MainCamera";
        maincam.AddComponent<Camera>();
        fade = maincam.AddComponent<FadeInOut>();
        player = Make("APlayer");
        // Player, car and boat begin inactive so the start test can see the menu switch them on.
        player.active = false;
        car = Make("Jeep");
        car.active = false;
        boat = Make("Boat");
        boat.active = false;
        title = Make("TitleMenu");
        guide = Make("Guide", new Vector3(10, 0, 0), title);
        menu = title.AddComponent<chapter2start>();
        menu.menucam = menucam;
        menu.maincam = maincam;
        menu.car = car;
        menu.alplayer = player;
        menu.boat = boat;
        menu.start = title;
        menu.guide = guide.transform;
        menu.audiobeep = title.AddComponent<AudioSource>();
        menu.fxtext = Make<TextMesh>("FXText", default, title);
        menu.mainsound = Make("MenuMusic");
    }

    [Fact]
    public void MenuButtonsWorkAndStartPlacesThePlayer()
    {
        BuildMenu();
        var fx = Make("EnhancedFog").AddComponent<chapter2enhancedfx>();
        fx.title = title;
        Host.Frames(10);
        Assert.Equal("Enhanced Fog Effects   (OFF)", menu.fxtext.text);
        Assert.InRange(AudioListener.volume, 0.05f, 0.15f);

        // (1002, 50) hits Help; within twenty frames the guide slides from local x 10 to 3 or
        // less.
        ClickOn(menucam, new Vector3(1002, 50, 10));
        Host.Frames(20);
        Assert.True(guide.transform.localPosition.x <= 3.01f);

        // (1000, 49) hits FX; the label and the stored setting change at once, with no frames
        // stepped.
        ClickOn(menucam, new Vector3(1000, 49, 10));
        Assert.Equal("Enhanced Fog Effects   (ON) ", menu.fxtext.text);
        Assert.Equal(1, PlayerPrefs.GetInt("enhance"));

        // (998, 50) hits the like button, which opens the page link exactly once.
        ClickOn(menucam, new Vector3(998, 50, 10));
        Assert.Contains("https://www.facebook.com/StudioPage?ref=stream", Application.openedURLs);

        // A click beside every button changes nothing.
        ClickOn(menucam, new Vector3(1005, 55, 10));
        Assert.Equal(0, menu.startpressed);
        Assert.Single(Application.openedURLs);

        float alpha = fade.CurrentAlpha;
        // (1000, 51) hits Start. At 98 frames the player is still off while the overlay fades out,
        // and three frames later the run has begun.
        ClickOn(menucam, new Vector3(1000, 51, 10));
        Host.Frames(98);
        Assert.False(player.activeSelf);
        Assert.True(fade.CurrentAlpha > alpha); // Start fades the overlay out
        alpha = fade.CurrentAlpha;
        Host.Frames(3);
        Assert.True(player.activeSelf && car.activeSelf && boat.activeSelf);
        Assert.True(fade.CurrentAlpha < alpha); // and the run start fades it back in
        Assert.Equal(new Vector3(0.349333f, 5.101333f, 1.020894f), player.transform.position);
        Assert.True(title == null);
        Assert.Equal(0, chapter2start.startmenulive);
        // The fog component goes one frame after the title does, but its own object stays active.
        Host.Frame();
        Assert.True(fx == null);
        Assert.True(GameObject.Find("EnhancedFog").activeSelf);
    }

    [Fact]
    public void ContinueStoresLoadAndReloadsTheLevel()
    {
        BuildMenu();
        int built = 0;
        // The builder counts how often level 0 is loaded.
        Host.RegisterLevel(0, "chapter2", () => built++);
        Host.Frames(5);
        // (1000, 50) hits Continue; 101 frames later the level has been reloaded exactly once.
        ClickOn(menucam, new Vector3(1000, 50, 10));
        Host.Frames(101);
        Assert.Equal(1, PlayerPrefs.GetInt("load"));
        Assert.Equal(2, chapter2start.firstrun);
        Assert.Equal(1, built);
        Assert.True(title == null);
    }
}
