/*
 * Steps FadeInOut on the main camera, fadegui with a book texture under fadecontroller, and
 * endfadegui. It reads each overlay's alpha from GUI.drawn and checks the static mode flags
 * between frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Screen fades (FadeInOut, fadegui, fadecontroller, endfadegui).
public class FadeTests : Scene
{
    /// <summary>
    /// Returns the alpha of the single draw of texture t, or -1 when it was not drawn. Single
    /// throws if the texture was drawn twice.
    /// </summary>
    static float Alpha(Texture t) => GUI.drawn.Where(d => d.image == t).Select(d => d.color.a).DefaultIfEmpty(-1).Single();

    [Fact]
    public void FadesMoveTheOverlayAndSwitchOffWhenClear()
    {
        fadegui.fadetoblack = 0;
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        var overlay = new Texture2D(4, 4);
        var fade = cam.gameObject.AddComponent<FadeInOut>();
        fade.fadeOutTexture = overlay;
        var gui = Make<fadegui>("FadeGui");
        var book = gui.bookTexture = new Texture2D(4, 4);
        Make<fadecontroller>("FadeControl").fadescript = gui;
        Make<endfadegui>("EndFade");

        // Mode 0: the controller keeps fadegui off.
        Host.Frame();
        // The camera overlay moves 0.006 a frame: it reads 0.994 after one frame of clearing and
        // 0.988 two frames into fadeIn.
        Assert.Equal(0.994f, Alpha(overlay), 3);
        Assert.Equal(-1, Alpha(book));
        Assert.Equal(99f, endfadegui.endfadetime);
        Host.Frames(94);
        Assert.Equal(0, endfadegui.trigger);
        Assert.Equal(5f, endfadegui.endfadetime);
        Host.Frame();
        Assert.Equal(1, endfadegui.trigger);
        Host.Frames(71);
        Assert.False(fade.enabled);
        Assert.Equal(-1, Alpha(overlay));

        Camera.main.SendMessage("fadeOut");
        Host.Frames(50);
        Assert.Equal(0.32f, fade.CurrentAlpha, 2);
        Assert.Equal(101f, endfadegui.endfadetime);
        Host.Frames(200);
        Assert.Equal(1f, Alpha(overlay));
        Camera.main.SendMessage("fadeIn");
        Host.Frames(2);
        Assert.Equal(0.988f, Alpha(overlay), 3);

        // Mode 2 covers the screen, then mode 1 clears it and the fade ends.
        fadegui.fadetoblack = 2;
        // The book overlay moves about 0.011 a frame, so it reads 0.011 after one frame of mode 2
        // and 0.978 two frames after turning back down.
        Host.Frame();
        Assert.Equal(0.011f, Alpha(book), 3);
        Host.Frames(90);
        Assert.Equal(1, fadegui.fadetoblack);
        Assert.Equal(0, fadegui.finishfade);
        Host.Frames(2);
        Assert.Equal(0.978f, Alpha(book), 3);
        Host.Frames(89);
        Assert.Equal(0, fadegui.fadetoblack);
        Assert.Equal(1, fadegui.finishfade);
        Host.Frame();
        // fadegui disables itself on the frame after finishfade is set.
        Assert.False(gui.enabled);

        // Mode 3 fades in, then out from full, and ends once clear.
        fadegui.finishfade = 0;
        // Mode 3 rises for 90 frames and then falls without leaving mode 3 until the overlay is
        // clear.
        fadegui.fadetoblack = 3;
        Host.Frames(90);
        Assert.Equal(0.99f, Alpha(book), 3);
        Host.Frames(2);
        Assert.Equal(0.978f, Alpha(book), 3);
        Assert.Equal(3, fadegui.fadetoblack);
        Host.Frames(89);
        Assert.Equal(0, fadegui.fadetoblack);
        Assert.Equal(1, fadegui.finishfade);
        Assert.Empty(Host.errors);
    }
}
