/*
 * Builds the copy-check objects, seven marker transforms and the sound check with its GUI, then
 * runs frames to watch every check fail. The first frames move each marker to y -5 and set fail
 * counts of 2 and 5, but no warning shows yet. Pushing the counter past 3000 resets it, starts the
 * moan, locks the menu and draws one warning, and a click on it opens a store link. A very high
 * player speed then switches both warning GUIs on.
 */
using UnityEngine;
using Xunit;

// Copy checks (chapter2audio, chapter2audiogui, chapter2sound, chapter2soundplay). This copy stores
// none of the marks they compare, so every check fails and stays in force.
public class CopyCheckTests : Scene
{
    [Fact]
    public void UnmatchedMarksShowTheWarningsAndLockTheMenu()
    {
        (chapter2audio.audiomoan, menuphonescript.menu, chapter2start.startmenulive, CharacterMotor.vel) = (0, 0, 0, 0);
        var checks = Make("Checks");
        var gui = checks.AddComponent<chapter2audiogui>();
        var c = checks.AddComponent<chapter2audio>();
        var b = new Transform[7];
        for (int i = 0; i < 7; i++) b[i] = Make("b" + i, new Vector3(0, 5, 0)).transform;
        (c.b1, c.b2, c.b3, c.b4, c.b5, c.b6, c.b7) = (b[0], b[1], b[2], b[3], b[4], b[5], b[6]);
        var sound = Make<chapter2sound>("Sound");
        sound.guiscript = Make<chapter2soundplay>("SoundGui");
        sound.guiscript.enabled = false;
        // At 3000 the first frames show nothing; 3001 below is the first value that sets the
        // warning off.
        c.randomcounter = 3000;
        Host.Frames(3);
        Assert.All(b, m => Assert.Equal(-5, m.position.y));
        Assert.Equal((2, 5), (c.jailfail, c.checkfail));
        // Below their thresholds (a counter at 3000, a player standing still) nothing shows yet.
        Assert.False(gui.enabled || sound.guiscript.enabled);
        Assert.Empty(GUI.drawn);

        c.randomcounter = 3001;
        Host.Frame();
        Assert.Equal((3, 0f), (chapter2audio.audiomoan, c.randomcounter));
        Assert.Equal((1, 1), (menuphonescript.menu, chapter2start.startmenulive));
        Assert.StartsWith("WARNING", Assert.Single(GUI.drawn).text);
        Input.Click(new Vector2(512, 384));
        Host.Frame();
        Assert.Equal(new[] { "itms-apps://itunes.com/apps/examplestudio" }, Application.openedURLs);

        // Set far above any walking pace so that the moving-player threshold is crossed within
        // three frames.
        CharacterMotor.vel = 1e5f;
        Host.Frames(3);
        Assert.True(gui.enabled && sound.guiscript.enabled);
        Assert.Contains(GUI.drawn, d => d.text.Contains("Google Play"));
        Assert.Empty(Host.errors);
    }
}
