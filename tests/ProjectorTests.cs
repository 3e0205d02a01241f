/*
 * Runs the whole projector sequence in one scene: the player entering the room starts the show,
 * the slides play, and taking the key ends it. Inside the room trigger, `chapter2projector` drives
 * the music, door, girl, pictures, no-signal screen, caption and heartbeat. The jeep and player
 * are box bodies placed far outside the ten-unit trigger, so each later move to the origin counts
 * as a fresh entry or exit. The `chapter2slides` part runs last, after the room has been left, and
 * steps the static slide index through its wrap.
 */
using UnityEngine;
using Xunit;

// Projector presentation (chapter2projector, IntroCaption, chapter2slides).
public class ProjectorTests : Scene
{
    static AudioSource Sound(string name) { var s = Make<AudioSource>(name); s.clip = new AudioClip(name, 60); return s; }

    static GameObject Body(string name, Vector3 at) { var g = Make(name, at); g.AddComponent<BoxCollider>(); return g; }

    [Fact]
    public void EnteringPlaysThePresentationAndTheKeyTurnsIt()
    {
        // The pulse is a static shared with other tests, so it is zeroed first; the later `pulse >
        // 0` check then shows that the show itself raised it.
        chapter2pulse.pulse = 0;
        var room = Make("ProjectorRoom");
        var zone = room.AddComponent<BoxCollider>();
        zone.isTrigger = true;
        zone.size = new Vector3(10, 10, 10);
        var p = room.AddComponent<chapter2projector>();
        (p.slowmusic, p.scream, p.doora) = (Sound("SlowMusic"), Sound("Scream"), Sound("Door"));
        (p.girl, p.pictures, p.door) = (Make("Girl", default, room).transform, Make("Pictures", default, room).transform, Make("Door").transform);
        p.door.localEulerAngles = new Vector3(0, 270, 0);
        p.nosignal = Make("NoSignal", new Vector3(0, 2, 0)).transform;
        p.inner = Make("Inner");
        // The inner room starts hidden, and its `activeSelf` is the test's signal that the player
        // is inside.
        p.inner.active = false;
        p.key4 = Make("Key4", new Vector3(20, 1, 0));
        p.watersplash = Make("Splash");
        var spray = p.watersplash.AddComponent<ParticleEmitter>();
        p.terrainmodel = Make<Terrain>("Terrain");
        var caption = Make<TextMesh>("Caption", new Vector3(0, 1, 0));
        caption.gameObject.AddComponent<IntroCaption>();
        var jeep = Body("Jeep", new Vector3(30, 0, 0));
        var player = Body("APlayer", new Vector3(-30, 0, 0));
        // One frame is enough for `IntroCaption` to write its opening text mentioning Dr Everett.
        Host.Frame();
        Assert.Contains("Dr Everett", caption.text);

        // Only the player starts it: the car in the room does nothing.
        jeep.transform.position = Vector3.zero;
        Host.Frame();
        Assert.False(p.inner.activeSelf);
        player.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(p.inner.activeSelf);
        Assert.False(p.terrainmodel.enabled);

        // The show runs only after this static flag is set; entering the room only reveals the
        // inside and hides the terrain.
        chapter2projector.projectorplay = 1;
        // After 220 frames the caption has risen 0.009 per frame, from 1 to 2.98. The door has
        // opened from 270 to about 359.7 degrees, and the no-signal screen has been moved to -100.
        Host.Frames(220);
        Assert.True(p.slowmusic.isPlaying && p.doora.isPlaying);
        Assert.Equal(-100, p.nosignal.position.y);
        Assert.Equal(359.7f, p.door.localEulerAngles.y, 1);
        Assert.Equal(-2.2f, p.pictures.localPosition.z, 3);
        Assert.True(p.girl.localPosition.y >= 1.06f);
        Assert.Equal(1.1f, p.girl.localPosition.x, 3);
        Assert.Equal(1 + 220 * 0.009f, caption.transform.position.y, 3);
        Assert.True(chapter2pulse.pulse > 0);
        // The splash emitter stays off during the whole show.
        Assert.False(spray.emit);

        // With the key taken (below ground) she screams once, backs off and the door closes.
        p.key4.transform.position = new Vector3(20, -1, 0);
        // Over these 10 frames the door swings back 10 degrees, from 359.7 to 349.7. The girl
        // steps from x 1.1 back to 0.1, and the music falls to volume 0.8.
        Host.Frames(10);
        Assert.True(p.scream.isPlaying);
        Assert.Equal(349.7f, p.door.localEulerAngles.y, 1);
        Assert.Equal(0.1f, p.girl.localPosition.x, 3);
        Assert.Equal(0.8f, p.slowmusic.volume, 3);
        // Moving the player 30 units away is an exit from the trigger. It hides the room, disables
        // both audio sources and turns the terrain back on.
        player.transform.position = new Vector3(-30, 0, 0);
        Host.Frames(2);
        Assert.False(p.inner.activeSelf || p.slowmusic.enabled || p.scream.enabled);
        Assert.True(p.terrainmodel.enabled);

        // The slide index is static, so it is reset before a new `chapter2slides` is created.
        chapter2slides.slide = 0;
        var slides = Make("lowerprojector").AddComponent<chapter2slides>();
        var shown = new GameObject[5];
        for (int i = 0; i < 5; i++) shown[i] = Make("slide" + (i + 1));
        (slides.slide1, slides.slide2, slides.slide3, slides.slide4, slides.slide5) = (shown[0], shown[1], shown[2], shown[3], shown[4]);
        slides.audiobeep = Sound("Beep");
        Host.Frame();
        // After its first frame the slide component has disabled the beep source. Each `slideadd`
        // then has to enable it again, and the final `isPlaying` check confirms this.
        Assert.False(slides.audiobeep.enabled);
        // Starting from 0, each `slideadd` advances the index: 1, 2, 3, 4, then wraps to 0 and
        // goes on to 1. Only the matching `slide(i+1)` object is active, for example index 4 shows
        // `slide5` alone.
        foreach (int expect in new[] { 1, 2, 3, 4, 0, 1 })
        {
            slides.gameObject.SendMessage("slideadd");
            Assert.Equal(expect, chapter2slides.slide);
            for (int i = 0; i < 5; i++) Assert.Equal(i == expect, shown[i].activeSelf);
        }
        Assert.True(slides.audiobeep.isPlaying);
        Assert.Empty(Host.errors);
    }
}
