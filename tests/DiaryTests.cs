/*
 * Drives Bookmenu's GUI by reading GUI.drawn, the record of what the last frame drew, to find
 * labels and button rects, then clicking those rects. Build resets the menu, safe, spellbook and
 * score flags and counts reloads of level 0 through a registered callback. It also wires the
 * textures, skins and objects that the book shows or toggles. The fact walks through the
 * objectives, story, reaction toggle, quit prompt and return, and the theory checks both layouts
 * and that Yes reloads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The diary (Bookmenu).
public class DiaryTests : Scene
{
    Bookmenu book;
    GameObject loader, react, hint;
    int builds;

    void Build()
    {
        simplelook.menu = 0;
        SafeHaven.safe = 0;
        touch.spellbook = touch.score = 0;
        Host.RegisterLevel(0, "chapter2", () => builds++);
        loader = Make("Loader");
        loader.active = false;
        react = Make("ReactionCamera");
        hint = Make("ThreeFingerText");
        book = Make<Bookmenu>("APlayer");
        book.bookTexture = new Texture2D(512, 256);
        book.loader = loader;
        book.react = react;
        book.threefingertext = hint;
        book.bookSkin = new GUISkin();
        book.bookSkinbig = new GUISkin();
        book.bookSkinnonret = new GUISkin();
        book.customGuiStyle = new GUIStyle();
        book.customGuiStylebig = new GUIStyle();
    }

    static string[] Shown() => GUI.drawn.Select(d => d.text).ToArray();

    /// <summary>
    /// Takes the last matching button, so a label drawn twice in one frame uses its latest rect.
    /// </summary>
    static Rect Rect(string text) => GUI.drawn.Last(d => d.kind == "button" && d.text == text).rect;

    static void Tap(string text)
    {
        var r = Rect(text);
        // GUI rects count y from the top, but clicks count from the bottom. For example, a rect at
        // y 170 with height 30 on a 320-high screen is clicked at y 320 - 170 - 15 = 135.
        Input.Click(new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2));
        Host.Frame();
    }

    [Fact]
    public void DiaryShowsObjectivesStoryAndPagesThenReturns()
    {
        Build();
        Host.Frames(2);
        Assert.Empty(GUI.drawn);
        simplelook.menu = 1;
        Host.Frame();
        // With spellbook 0 only the objectives show, and opening the book also sets SafeHaven.safe
        // and hides the three-finger hint.
        Assert.Contains("Pick up the book of rituals.", Shown());
        Assert.DoesNotContain("The Four Sisters", Shown());
        Assert.Equal(book.bookTexture, GUI.drawn[0].image);
        Assert.Equal(1, SafeHaven.safe);
        Assert.False(hint.activeSelf);

        touch.spellbook = 1;
        touch.score = 7;
        Host.Frame();
        Assert.Contains("The Four Sisters", Shown());
        Assert.Contains(book.page0, Shown());
        Assert.Contains("Pages collected 7 of 20", Shown());
        Assert.DoesNotContain("Pick up the book of rituals.", Shown());

        // The toggle's label changes only on the frame after a tap, which is why a frame runs
        // before tapping On.
        Tap("Reaction Camera Off");
        Assert.False(react.activeSelf);
        Host.Frame();
        Tap("Reaction Camera On");
        Assert.True(react.activeSelf);
        Input.Click(new Vector2(900, 700)); // beside every button
        Host.Frame();
        Assert.True(book.enabled && react.activeSelf);
        Assert.DoesNotContain("Yes", Shown());
        Tap("Quit");
        Assert.Contains("Yes", Shown());
        Tap("No");
        Host.Frame();
        Assert.DoesNotContain("Yes", Shown());
        Assert.Contains("Quit", Shown());

        // Return closes the book without reloading, so builds stays 0, unlike Yes in the theory.
        Tap("Return");
        Host.Frame();
        Assert.Empty(GUI.drawn);
        Assert.Equal(0, simplelook.menu);
        Assert.Equal(0, SafeHaven.safe);
        Assert.Equal(0, builds);

        simplelook.menu = 1; // three fingers again
        Host.Frame();
        Assert.Contains("Pages collected 7 of 20", Shown());
    }

    // The 480-wide phone layout has fixed pixel rects and no reaction toggle; 1200 and wider doubles the scale.
    [Theory]
    [InlineData(480, 320, 60, 170, 120, 30, false)]
    [InlineData(2048, 1536, 256, 936, 512, 140, true)]
    public void LayoutsPlaceTheButtonsAndYesReloads(int w, int h, float x, float y, float bw, float bh, bool reaction)
    {
        Screen.width = w;
        Screen.height = h;
        Build();
        simplelook.menu = 1;
        Host.Frames(2);
        var r = Rect("Return");
        Assert.Equal((x, y, bw, bh), (r.x, r.y, r.width, r.height));
        Assert.Equal(reaction, Shown().Contains("Reaction Camera Off"));
        Tap("Quit");
        Tap("Yes");
        Assert.True(loader.activeSelf);
        Assert.Equal(0, simplelook.menu);
        Assert.Equal(1, builds);
    }
}
