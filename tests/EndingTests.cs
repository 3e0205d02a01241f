/*
 * Builds the ending from these parts: a spellbook, twenty page buttons hidden under Pages, a sunk
 * gate, and five ghosts shared by touch and Gate. It also adds an end camera that circles the gate
 * and an end menu whose text comes from endscript. The first fact clicks the book, collects the
 * pages and raises the ghosts to start the finale. It then steps frames through the gate
 * vanishing, the end fade, the camera's circling and the menu's two click areas. The second fact
 * checks that a page counts only once.
 */
using UnityEngine;
using Xunit;

// Pages and ending (touch, Gate, EndMenu, endscript, finalcamerarotate).
public class EndingTests : Scene
{
    [Fact]
    public void TwentyPagesOpenTheGateAndTheRisenGhostsEndTheGame()
    {
        endfadegui.trigger = 0;
        var cam = Make<Camera>("PlayerCam");
        cam.tag = "MainCamera";
        var player = Make("APlayer", new Vector3(0, 0, -1));
        player.AddComponent<endfadegui>().enabled = false;
        var book = Button("spellbook", new Vector3(0, 3.5f, 8));
        var pages = Make("Pages");
        // Lays the pages in a 5 x 4 grid at z 8, with x = i % 5 * 1.6 - 3.2 running from -3.2 to
        // 3.2 and y = i / 5 - 2 running from -2 to 1. For example, paper20 (i 19) sits at (3.2, 1,
        // 8).
        for (int i = 0; i < 20; i++) Button("paper" + (i + 1), new Vector3(i % 5 * 1.6f - 3.2f, i / 5 - 2, 8)).transform.parent = pages.transform;
        pages.active = false;
        var gate = Make("Gate", new Vector3(0, -50, 30));
        gate.active = false;
        var endcam = Make("EndCamera", new Vector3(0, 5, 0));
        endcam.AddComponent<Camera>();
        endcam.tag = "MainCamera";
        var circle = endcam.AddComponent<finalcamerarotate>();
        circle.gatelookat = gate.transform;
        circle.radius = 30;
        endcam.active = false;
        var endmenu = Make("EndMenu");
        endmenu.AddComponent<EndMenu>().loader = Make("Loader");
        var story = Make<TextMesh>("EndText", default, endmenu);
        story.gameObject.AddComponent<endscript>();
        endmenu.active = false;
        var spirits = Make("GateSpirits").AddComponent<Gate>();
        var t = Make("Spellbook").AddComponent<touch>();
        (t.deer, t.thegate, t.myplayer, t.myplayercam, t.endcam, t.endmenu, t.pages, t.startblock) =
            (Make("Deer").transform, gate, player, cam.gameObject, endcam, endmenu, pages, Make("StartBlock"));
        t.endlight = Make<Light>("EndLight");
        t.audio1 = Make<AudioSource>("EndSound");
        t.audio1.clip = new AudioClip("end", 20);
        t.audio2 = Make<AudioSource>("PickUp");
        var ghosts = new GameObject[5];
        for (int i = 0; i < 5; i++) ghosts[i] = Make("Ghost" + i, new Vector3(i, 0, 50));
        (t.ghostA, t.ghostB, t.ghostC, t.ghostD, t.ghostDeer) = (ghosts[0], ghosts[1], ghosts[2], ghosts[3], ghosts[4]);
        (spirits.ghostA, spirits.ghostB, spirits.ghostC, spirits.ghostD, spirits.ghostDeer) = (ghosts[0], ghosts[1], ghosts[2], ghosts[3], ghosts[4]);
        Host.Frame();

        // Pages are hidden until the spellbook is clicked: this click hits nothing.
        ClickOn(cam, new Vector3(-3.2f, -2, 8));
        Assert.Equal(0, touch.score);
        ClickOn(cam, book.transform.position);
        Assert.Equal((1, 1, -100f), (touch.spellbook, simplelook.menu, book.transform.position.y));
        Assert.True(pages.activeSelf && !t.startblock.activeSelf);
        // Takes paper1 to paper19 and then clicks paper1 again. The score stays at 19, so a taken
        // page does not count twice.
        for (int i = 0; i < 19; i++) ClickOn(cam, new Vector3(i % 5 * 1.6f - 3.2f, i / 5 - 2, 8));
        ClickOn(cam, new Vector3(-3.2f, -2, 8));
        Assert.Equal(19, touch.score);
        Assert.False(gate.activeSelf);
        ClickOn(cam, new Vector3(3.2f, 1, 8));
        Assert.Equal(20, touch.score);
        Assert.True(gate.activeSelf);
        Assert.Equal(0.1f, gate.transform.position.y);

        // Three ghosts at y 20 do not end the game, but the fourth at y 25 does within one frame.
        for (int i = 0; i < 3; i++) ghosts[i].transform.position = new Vector3(i, 20, 50);
        Host.Frames(3);
        Assert.Equal(0, touch.close);
        ghosts[3].transform.position = new Vector3(3, 25, 50);
        Host.Frame();
        Assert.True(touch.finallook == 1 && !ghosts[4].activeSelf && !spirits.gameObject.activeSelf);
        Assert.True(t.audio1.isPlaying);
        Assert.False(t.endlight.enabled);
        // After 29 more frames the end light is on, with range 10 - 30 * 0.15 = 5.5.
        Host.Frames(29);
        Assert.True(t.endlight.enabled);
        Assert.Equal(10 - 30 * 0.15f, t.endlight.range, 3);
        Assert.Equal(0.435f, RenderSettings.fogColor.r, 3);
        Assert.True(Vector3.Angle(player.transform.forward, gate.transform.position - player.transform.position) < 0.1f);

        // Frame 220 hides the gate, 400 starts the end fade, which hands over about 96 frames later.
        Host.Frames(370);
        Assert.False(gate.activeSelf);
        Assert.False(endmenu.activeSelf);
        Host.Frames(100);
        Assert.True(endmenu.activeSelf && endcam.activeSelf && !cam.gameObject.activeSelf);
        Assert.StartsWith("I saw the sisters", story.text);
        var start = new Vector3(0, 5, 0);
        var at = endcam.transform.position;
        // One frame later the end camera has left its start and circles it at radius 30, facing
        // the gate.
        Host.Frame();
        Assert.NotEqual(at, endcam.transform.position);
        Assert.Equal(30, Vector3.Distance(start, endcam.transform.position), 3);
        Assert.True(Vector3.Angle(endcam.transform.forward, gate.transform.position - endcam.transform.position) < 0.1f);

        int built = 0;
        Host.RegisterLevel(0, "chapter2", () => built++);
        // On the 768-high screen this point is 560 from the top, and it opens one link. The click
        // at (200, 300) reloads level 0.
        Input.Click(new Vector2(800, 768 - 560));
        Host.Frame();
        Assert.Equal(new[] { "https://www.facebook.com/ExampleStudio?ref=stream" }, Application.openedURLs);
        Input.Click(new Vector2(200, 300));
        Host.Frame();
        Assert.Equal(1, built);
        Assert.Empty(Host.errors);
    }

    // A taken page sinks to y -100, out of the click ray's 10-unit reach: a second click from above
    // where it lay counts nothing.
    [Fact]
    public void ATakenPageSinksOutOfTheClickRay()
    {
        var cam = Make<Camera>("PlayerCam");
        cam.tag = "MainCamera";
        // The camera points straight down, so both clicks cast toward the page at y -2.
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        Make<touch>("Spellbook").audio2 = Make<AudioSource>("PickUp");
        Button("paper8", new Vector3(0, -2, 0));
        for (int i = 0; i < 2; i++) { Input.Click(new Vector2(512, 384)); Host.Frame(); }
        Assert.Equal(1, touch.score);
    }
}
