/*
 * Follows the hint text and the objective note through one fade. While fadegui.fadetoblack holds,
 * the hint shows only empty braces but already wobbles in place. After the fade it types the
 * writer's Quit string a character a frame and is later hidden, while the note's y scale halves
 * and the note hides itself just once.
 */
using UnityEngine;
using Xunit;

// Hint text (stringwriter, textwobble, chapter2textkill).
public class HintTextTests : Scene
{
    [Fact]
    public void HintTypesAfterTheFadeWobblesAndHides()
    {
        fadegui.fadetoblack = 1;
        var gui = Make<fadegui>("FadeGui");
        Make<fadecontroller>("FadeControl").fadescript = gui;
        var hint = Make<TextMesh>("Hint");
        var writer = hint.gameObject.AddComponent<stringwriter>();
        hint.gameObject.AddComponent<textwobble>();
        var note = Make("Objective");
        note.transform.localScale = new Vector3(0.01f, 0, 0.01f);
        note.AddComponent<chapter2textkill>();

        // Until the fade ends the hint shows nothing.
        Host.Frames(4);
        // Empty braces mean typing has not begun; the position ranges are where the wobble starts
        // before it moves.
        Assert.Equal("{}", hint.text);
        var at = hint.transform.localPosition;
        Assert.InRange(at.x, -5.709f, -5.658f);
        Assert.InRange(at.y, 3.056f, 3.108f);
        Host.Frames(3);
        Assert.NotEqual(at, hint.transform.localPosition);
        Host.Frames(42);
        Assert.Equal(0.01f, note.transform.localScale.y);
        Host.Frame();
        Assert.Equal(0.005f, note.transform.localScale.y);
        // The note deactivates one frame after its scale halves; reactivated, it stays at 0.005
        // and active, so the hiding happens only once.
        Host.Frame();
        Assert.False(note.activeSelf);
        note.SetActive(true);
        Host.Frame();
        Assert.Equal(0.005f, note.transform.localScale.y);
        Assert.True(note.activeSelf);

        Host.Frames(39);
        Assert.Equal("{}", hint.text);
        Assert.Equal(1, fadegui.finishfade);
        Host.Frames(4);
        // Four frames after finishfade the hint shows three characters, and each later frame adds
        // one; the test expects the whole of Quit after the 60-frame wait.
        Assert.Equal("{" + writer.Quit[..3] + "}", hint.text);
        Host.Frame();
        Assert.Equal("{" + writer.Quit[..4] + "}", hint.text);
        Host.Frames(60);
        Assert.Equal("{" + writer.Quit + "}", hint.text);
        // The hint stays active through these 834 frames and is hidden on the next one.
        Host.Frames(834);
        Assert.True(hint.gameObject.activeSelf);
        Host.Frame();
        Assert.False(hint.gameObject.activeSelf);
        Assert.Empty(Host.errors);
    }
}
