/*
 * Plays the chapter-two boat intro through to the moment the player lands. Until the 6 s
 * start-camera animation ends, the player is pinned to the boat seat with a kinematic body and the
 * motor disabled, and is put back on the seat even if pushed. Once the transmission flag is set,
 * the header text scrolls upward while the four transmission lines show and then hide. The water
 * sound gives way to the intro sound, the dock animation runs at about half speed, and the menu
 * flag is raised. At the end the player is released at a fixed landing spot, the flags are
 * cleared, the fade is enabled, and the boat lock and the start camera are destroyed.
 */
using UnityEngine;
using Xunit;

// The boat intro (chapter2boatlock).
public class BoatIntroTests : Scene
{
    static TextMesh Line(float y)
    {
        var t = Make<TextMesh>("Transmission", new Vector3(0, y, 0));
        // Each line's renderer starts disabled, so the asserts can tell when the script shows it.
        t.gameObject.AddComponent<MeshRenderer>().enabled = false;
        return t;
    }

    /// <summary>
    /// The 30 s intro and 60 s water clips outlast the whole run, so neither stops on its own.
    /// </summary>
    static AudioSource Sound(string name, float length)
    {
        var s = Make<AudioSource>(name);
        s.clip = new AudioClip(name, length);
        return s;
    }

    [Fact]
    public void PlayerRidesTheBoatThroughTheTransmission()
    {
        // These static flags persist between tests and drive the intro, so they are reset first.
        chapter2boatlock.start = 0; chapter2checkscript.starttextgo = 0;
        chapter2headbob.bob = 0; chapter2start.startmenulive = 0;
        var cam = Make("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        var fade = cam.AddComponent<FadeInOut>();
        var player = Make("APlayer", new Vector3(20, 3, 20));
        player.AddComponent<CharacterController>();
        var body = player.AddComponent<Rigidbody>();
        var motor = player.AddComponent<CharacterMotor>();
        var boat = Make("Boat", new Vector3(100, 0, 0));
        boat.AddComponent<Animation>().AddClip(new AnimationClip("boatdock", 20), "boatdock");
        var seat = Make("BoatSeat", new Vector3(100, 1, 0), boat);
        var camstart = Make("StartCamera");
        var anim = camstart.AddComponent<Animation>();
        // The 6 s length of this clip decides when the player is released; with release due near
        // frame 300, each frame is about 0.02 s.
        anim.clip = new AnimationClip("intro", 6);
        var lock_ = boat.AddComponent<chapter2boatlock>();
        lock_.aplayer = player;
        lock_.boatlock = seat.transform;
        lock_.animationstart = anim;
        lock_.camstart = camstart;
        lock_.starttext = Line(4);
        var lines = new[] { lock_.starttext1 = Line(3.5f), lock_.starttext2 = Line(3), lock_.starttext3 = Line(2.5f), lock_.starttext4 = Line(2) };
        lock_.intro = Sound("intro", 30);
        lock_.water = Sound("water", 60);
        Host.Frames(5);
        Assert.Equal(seat.transform.position, player.transform.position);
        Assert.True(body.isKinematic && !motor.enabled);
        Assert.Contains("Incoming Transmission", lock_.starttext.text);
        // A push off the boat before the intro: pinned back on the next step.
        player.transform.position += Vector3.forward;
        Host.Frames(5);
        Assert.Equal(seat.transform.position, player.transform.position);
        Assert.False(lock_.starttext.GetComponent<Renderer>().enabled);

        chapter2checkscript.starttextgo = 1;
        Host.Frames(100);
        // After 100 frames of transmission the header has risen 0.0084 per frame: 4 + 0.84 = 4.84.
        Assert.Equal(4 + 0.0084f * 100, lock_.starttext.transform.position.y, 3);
        Assert.All(lines, l => Assert.True(l.GetComponent<Renderer>().enabled));
        Assert.True(lock_.water.isPlaying && !lock_.intro.isPlaying);
        Assert.InRange(boat.GetComponent<Animation>()["boatdock"].speed, 0.5f, 0.51f);
        Assert.Equal(1, chapter2start.startmenulive);
        Assert.Equal(seat.transform.position, player.transform.position);
        // By 200 frames the four lines are hidden again and only the header stays shown; the intro
        // sound starts within the next 70 frames.
        Host.Frames(100);
        Assert.All(lines, l => Assert.False(l.GetComponent<Renderer>().enabled));
        Assert.True(lock_.starttext.GetComponent<Renderer>().enabled);
        Host.Frames(70);
        Assert.True(lock_.intro.isPlaying);
        Host.Frames(20); // the 6 s start animation ends around frame 300
        // The body is still kinematic at frame 295 and free by frame 297.
        Assert.True(body.isKinematic);
        Host.Frames(2);
        Assert.False(body.isKinematic);
        Assert.True(motor.enabled);
        // The release puts the player at a fixed landing position, not at the seat.
        Assert.True(Vector3.Distance(new Vector3(1042.139f, 5, -20.83424f), player.transform.position) < 0.01f);
        Assert.Equal(0, chapter2start.startmenulive + chapter2headbob.bob);
        Assert.True(fade.enabled);
        Assert.False(lock_.water.isPlaying);
        Assert.True(lock_ == null && camstart == null);
        Assert.Empty(Host.errors);
    }
}
