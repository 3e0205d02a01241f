/*
 * Runs the loading screen on a 480 by 320 screen with stub levels 1 and 2 that count their loads.
 * It checks that the image fills the screen and the orientation follows the device. The percentage
 * must only rise, ending at 100, while the audio peaks at 1 and ends at 0. The menu level loads
 * once, and only a click, not a key, loads the ipod level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The loading screen (chapter2loader, LoadGui, chapter2load).
public class LoadingScreenTests : Scene
{
    [Fact]
    public void LoadingCountsUpLoadsTheMenuAndAClickLoadsIpod()
    {
        Screen.width = 480;
        Screen.height = 320;
        int menus = 0, ipods = 0;
        Host.RegisterLevel(1, "menufix", () => { menus++; Make("MenuFix"); });
        Host.RegisterLevel(2, "ipod", () => ipods++);
        var mainload = Make("Loading");
        var loader = Make<chapter2loader>("Loader");
        loader.mainload = mainload;
        loader.audio1 = loader.gameObject.AddComponent<AudioSource>();
        loader.textload = Make<TextMesh>("Percent");
        var image = new Texture2D(512, 512);
        Make<LoadGui>("LoadImage").bookTexture = image;
        Make<chapter2load>("Tap");
        Input.deviceOrientation = DeviceOrientation.Portrait;

        // Portrait is not a landscape orientation, so the screen stays LandscapeLeft; menufix
        // loads on the first frame, while the Loading object lasts until the next.
        Host.Frame();
        Assert.Contains(GUI.drawn, d => d.image == image && d.rect.Equals(new Rect(0, 0, 480, 320)));
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal(1, menus);
        Assert.True(mainload != null);
        Input.deviceOrientation = DeviceOrientation.LandscapeRight;
        Host.Frame();
        Assert.True(mainload == null);
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);

        var percents = new System.Collections.Generic.List<int>();
        float loudest = 0;
        // The 240 frames cover the whole count. Parsing each frame's text without its percent sign
        // lets the sorted comparison prove the value never drops.
        for (int i = 0; i < 240; i++)
        {
            Host.Frame();
            percents.Add(int.Parse(loader.textload.text.TrimEnd('%')));
            loudest = Mathf.Max(loudest, loader.audio1.volume);
        }
        Assert.Equal(percents.OrderBy(p => p), percents);
        Assert.Equal(100, percents[^1]);
        Assert.Equal(1f, loudest);
        Assert.Equal(0f, loader.audio1.volume);
        Assert.Equal(1, menus);
        Assert.NotNull(GameObject.Find("MenuFix"));

        // A key is not a click: nothing loads.
        Input.PressKey("space");
        Host.Frame();
        Assert.Equal(0, ipods);
        // A click, unlike the key, loads ipod once and removes the Loader.
        Input.Click(new Vector2(100, 100));
        Host.Frame();
        Assert.Equal(1, ipods);
        Assert.Null(GameObject.Find("Loader"));
        Assert.Empty(Host.errors);
    }
}
