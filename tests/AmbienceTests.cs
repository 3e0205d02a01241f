/*
 * Runs one scene through the chapter-two music and ambience scripts frame by frame. It checks how
 * each script reacts to being seen or unseen, to the outside flag, to a shock request and to the
 * end flag. Helpers build audio sources with clips of a chosen length, and objects with a
 * MeshRenderer whose isVisible the test sets by hand to stand for the camera seeing them. The
 * single fact depends on its order: startup, seen indoors, a long stretch unseen outdoors, the end
 * flag, the skeleton cue, and then the generator coming back.
 */
using UnityEngine;
using Xunit;

// Music and ambience (chapter2soundcycle, chapter2audioloadswitchoff, chapter2steambuildingmusic, chapter2soundcue,
// chapter2soundcueonce, chapter2oneshotplay, chapter2audioswitchoff, chapter2endsoundstop).
public class AmbienceTests : Scene
{
    /// <summary>
    /// The clip length defaults to 100 s so looping sources never run out during the test; 1 s
    /// clips are used where a replay after the clip ends is checked.
    /// </summary>
    static AudioSource Sound(string name, float length = 100) { var s = Make<AudioSource>(name); s.clip = new AudioClip(name, length); return s; }

    /// <summary>
    /// The renderer is added before the script, so it already exists when the script first runs.
    /// </summary>
    static T Seen<T>(string name) where T : MonoBehaviour { var g = Make(name); g.AddComponent<MeshRenderer>(); return g.AddComponent<T>(); }

    /// <summary>
    /// Sets isVisible on each script's own renderer, which is the only visibility signal these
    /// tests give.
    /// </summary>
    static void Show(bool seen, params MonoBehaviour[] scripts) { foreach (var s in scripts) s.GetComponent<MeshRenderer>().isVisible = seen; }

    /// <summary>
    /// The static flags are zeroed first because the scripts share them and they keep their values
    /// between tests.
    /// </summary>
    [Fact]
    public void StormMusicAndCuesFollowTheirFrames()
    {
        (CharacterMotor.outside, chapter2soundcycle.soundtimer, chapter2soundcycle.shock, chapter2checkscript.end) = (0, 0, 0, 0);
        var cycle = Make<chapter2soundcycle>("Music");
        (cycle.mainsound, cycle.stormsound, cycle.shock2, cycle.shock3, cycle.shock4) = (Sound("Main"), Sound("Storm"), Sound("S2", 1), Sound("S3", 1), Sound("S4", 1));
        var load = Seen<chapter2audioloadswitchoff>("Generator");
        (load.audioname, load.pitch) = ("crashbig", 0.9f);
        var steam = Seen<chapter2steambuildingmusic>("SteamBuilding");
        (steam.soundcue, steam.pitch) = (Sound("Steam"), 1.2f);
        var cue = Seen<chapter2soundcue>("Drip");
        cue.soundcue = Sound("DripLoop", 1);
        var once = Seen<chapter2soundcueonce>("Skeleton");
        (once.audioname, once.playcountset, once.pitch1, once.pitch2, once.pitch3) = ("skel", 5, 1, 0.8f, 0.6f);
        once.transtart = Make("Marker", new Vector3(0, 1, 0)).transform;
        var shot = Make<chapter2oneshotplay>("Crash");
        var off = Seen<chapter2audioswitchoff>("Radio");
        off.audio1 = Sound("RadioSound");
        var stop = Make<chapter2endsoundstop>("EndWave");
        stop.endsound = Sound("Wave");
        // After one frame the one-shot holds a source named after the generator's audioname, and
        // the four scripts on unseen objects have disabled themselves.
        Host.Frame();
        Assert.Equal("crashbig", shot.soundbit.clip.name);
        Assert.False(load.enabled || steam.enabled || cue.enabled || once.enabled);

        // Making them visible is expected to bring the disabled scripts back, as the later asserts
        // on their sources show.
        Show(true, load, steam, cue, once, off);
        chapter2soundcycle.shock = 3;
        Host.Frame();
        // The shock jumps the cycle to frame 900: a new pitch and the shock sound, and the request is used up.
        Assert.True(cycle.shock3.isPlaying && !cycle.shock2.isPlaying);
        Assert.Equal(0, chapter2soundcycle.shock);
        Assert.InRange(cycle.mainsound.pitch, 0.3f, 0.8f);
        // While outside is 0, the main music settles at volume 0.6 and the storm at about 0.29.
        Host.Frames(60);
        Assert.True(cycle.mainsound.isPlaying);
        Assert.Equal(0.6f, cycle.mainsound.volume, 3);
        Assert.InRange(cycle.stormsound.volume, 0.28f, 0.3f);
        Assert.True(load.soundcue.loop && load.soundcue.clip.name == "crashbig" && load.soundcue.pitch == 0.9f);
        Assert.True(steam.soundcue.isPlaying && steam.soundcue.pitch == 1.2f);
        // Past its 1 s clip, the loop was played again.
        Assert.True(cue.soundcue.isPlaying);
        // The marker sits at y 1, so the skeleton cue has not counted any plays yet.
        Assert.Equal(0, once.playcount);

        // Going outside while everything is hidden raises the storm to 0.98 and fades the
        // generator and steam sources to 0.01 within 200 frames.
        CharacterMotor.outside = 1;
        Show(false, load, steam, cue, once, off);
        Host.Frames(200);
        // Unseen before its marker went under, the cue switched itself off.
        Assert.False(once.enabled);
        Assert.Equal(0.98f, cycle.stormsound.volume, 2);
        Assert.Equal(0.01f, load.soundcue.volume, 2);
        Assert.Equal(0.01f, steam.soundcue.volume, 2);
        Assert.False(cue.enabled || cue.soundcue.enabled);
        Assert.True(shot.soundbit != null);
        // After 1600 unseen frames in total, the one-shot and generator sources are destroyed,
        // while the radio and steam scripts are still enabled.
        Host.Frames(1400);
        Assert.True(shot.soundbit == null && load.soundcue == null);
        Assert.False(steam.soundcue.isPlaying);
        Assert.True(off.audio1.enabled && steam.enabled);
        // The 1600th unseen frame switches them off.
        Host.Frame();
        Assert.False(off.audio1.enabled || off.enabled || steam.enabled || steam.soundcue.enabled || load.enabled);

        Assert.True(stop.endsound.enabled);
        // Setting the end flag switches off the end wave's source within one frame.
        chapter2checkscript.end = 1;
        Host.Frame();
        Assert.False(stop.endsound.enabled);

        // With the marker below 0 and the skeleton seen, each frame counts a play: after 4 frames
        // the count is 3 with pitch2, the next frame uses pitch3, and the frame after that
        // disables the source.
        once.transtart.position = new Vector3(0, -1, 0);
        Show(true, once);
        Host.Frames(4);
        Assert.Equal((3, 0.8f), (once.playcount, once.soundcue.pitch));
        Host.Frame();
        Assert.Equal(0.6f, once.soundcue.pitch);
        Host.Frame();
        Assert.False(once.soundcue.enabled);
        Host.Frames(48);
        // Unity's overloaded equality reports destroyed objects as null: here the source is gone
        // but the script still exists, and the script goes one frame later.
        Assert.True(once.soundcue == null && once != null);
        Host.Frame();
        Assert.True(once == null);

        // Seen again after the countdown stopped, then removed, its source, the generator plays again.
        Show(true, load);
        Host.Frames(2);
        load.soundcue.clip = new AudioClip("Generator", 100); // one with a length, to be heard
        load.soundcue.Play();
        Show(false, load);
        // 1502 unseen frames only stop playback. Being seen restarts it, 1512 more unseen frames
        // destroy the source, and two seen frames create a new one.
        Host.Frames(1502);
        Assert.False(load.soundcue.isPlaying);
        Show(true, load);
        Host.Frame();
        Assert.True(load.soundcue.isPlaying);
        Show(false, load);
        Host.Frames(1512);
        Assert.True(load.soundcue == null);
        Show(true, load);
        Host.Frames(2);
        Assert.True(load.soundcue != null);
        // Host.errors collects every error logged during the frames, so the whole run must log
        // none.
        Assert.Empty(Host.errors);
    }
}
