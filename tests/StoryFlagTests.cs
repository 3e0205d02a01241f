/*
 * Checks the three ways `chapter2checkscript` clears the shared story statics. Starting clears
 * every flag including `totalend`, writes the opening objective, finds the `lowerprojector` slides
 * and stores the camera's background colour. `Reset` clears the flags but leaves `totalend` set.
 * `Resetload` also clears the start-menu and phone-menu flags, turns the fade back on and reloads
 * level 0 on the next frame.
 */
using UnityEngine;
using Xunit;
using C = chapter2checkscript;

// Story flags (chapter2checkscript).
public class StoryFlagTests : Scene
{
    static void Raise()
    {
        // Every flag is set to 1 and `musiclevel` to 2, so a single sum can detect any flag that
        // is not cleared.
        C.musicstart = C.stalker = C.moverocks = C.firelit = C.end = C.zombiekill = C.starttextgo = C.indi = 1;
        C.totalend = fire.rockhit1 = fire.rockhit2 = fire.rockhit3 = 1;
        C.musiclevel = 2;
        chapter2start.firstrun = 2; chapter2start.startmenulive = 1; chapter2boatlock.start = 1; menuphonescript.menu = 1;
    }

    /// <summary>
    /// The sum is zero only when every flag is 0 and `musiclevel` is back to 1. For example, after
    /// `Raise` it is 11 + 2 - 1 = 12.
    /// </summary>
    static int Flags() => C.musicstart + C.stalker + C.moverocks + C.firelit + C.end + C.zombiekill + C.starttextgo + C.indi
        + fire.rockhit1 + fire.rockhit2 + fire.rockhit3 + C.musiclevel - 1;

    [Fact]
    public void StartResetAndResetloadClearTheFlags()
    {
        int built = 0;
        Host.RegisterLevel(0, "chapter2", () => built++);
        var slides = Make<chapter2slides>("lowerprojector");
        slides.audiobeep = slides.gameObject.AddComponent<AudioSource>();
        var cam = Make("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().backgroundColor = Color.blue;
        var fade = cam.AddComponent<FadeInOut>();
        var check = cam.AddComponent<chapter2checkscript>();
        check.objectivetext = Make<TextMesh>("Objective");
        Raise();
        Host.Frame();
        Assert.Equal(0, Flags() + C.totalend);
        Assert.StartsWith("Search the local fishing cabins\nand locate Dr Everett.", check.objectivetext.text);
        // Start looks up the `lowerprojector` object, so `chapter2slidec` refers to this slides
        // component.
        Assert.Same(slides, check.chapter2slidec);
        Assert.Equal(Color.blue, check.preBcolor1);

        Raise();
        check.SendMessage("Reset");
        Assert.Equal(0, Flags());
        Assert.Equal(0, chapter2start.firstrun + chapter2boatlock.start);
        Assert.Equal(1, C.totalend);

        // 200 frames is enough for the opening fade-in to finish and disable itself, so the later
        // re-enable can be seen.
        Host.Frames(200); // the opening fade-in ends and switches off
        Assert.False(fade.enabled);
        Raise();
        check.Resetload();
        Assert.Equal(0, Flags());
        Assert.Equal(0, C.totalend + chapter2start.firstrun + chapter2boatlock.start + chapter2start.startmenulive + menuphonescript.menu);
        Assert.True(fade.enabled);
        // `Resetload` does not load right away; level 0 is built on the frame after the call.
        Assert.Equal(0, built);
        Host.Frame();
        Assert.Equal(1, built);
        Assert.Empty(Host.errors);
    }
}
