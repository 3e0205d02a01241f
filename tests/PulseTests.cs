/*
 * Walks `chapter2pulse` through its bands and then through death and the level reload. The test
 * sets the static pulse directly and reads back the meter material's texture scale, offset scroll
 * and emission colour, the skybox tint and the heartbeat sources. After `CharacterMotor.die` is
 * raised, it times the death sequence: fog fade, pushing the player, dropping `RecCube` to the
 * ground, and reloading level 0. Every static these scripts share is set before the first frame,
 * because earlier tests may have left other values behind.
 */
using UnityEngine;
using Xunit;

// Heartbeat and death (chapter2pulse).
public class PulseTests : Scene
{
    [Fact]
    public void PulseBandsBeatAndDeathReloads()
    {
        chapter2pulse.pulse = 1; chapter2pulse.dead = 0; CharacterMotor.die = 0;
        chapter2start.startmenulive = 0; chapter2start.firstrun = 0;
        int built = 0;
        // Counts loads of level 0, so the test can pin down the exact frame on which the reload
        // happens.
        Host.RegisterLevel(0, "chapter2", () => built++);
        var player = Make("APlayer", new Vector3(5, 1, 5));
        player.AddComponent<CharacterController>();
        player.AddComponent<Rigidbody>().useGravity = false;
        player.AddComponent<CharacterMotor>();
        var rec = Make("RecCube", new Vector3(0, 40, 0));
        var g = Make("PulseMeter");
        g.AddComponent<MeshRenderer>();
        var meter = g.AddComponent<chapter2pulse>();
        meter.heart = g.AddComponent<AudioSource>();
        meter.heart.clip = new AudioClip("heart", 0.3f);
        meter.deadpulse = g.AddComponent<AudioSource>();
        meter.deadpulse.clip = new AudioClip("flatline", 5);
        var mat = g.GetComponent<Renderer>().material;
        // On the first frame the meter sets the skybox tint to mid grey (127, 127, 127).
        Host.Frame();
        Assert.Equal((Color)new Color32(127, 127, 127, 255), RenderSettings.skybox.GetColor("_Tint"));

        chapter2pulse.pulse = 2.5f;
        // At pulse 2.5 a beat comes roughly every 20 frames, so 25 frames covers at least one
        // heartbeat. Over the same frames the pulse decays from 2.5 to about 2.475.
        Host.Frames(25); // about 50/2.5 frames to a beat
        Assert.True(meter.heart.isPlaying);
        Assert.Equal(2, mat.mainTextureScale.x);
        Assert.Equal((Color)new Color32(250, 127, 28, 255), mat.GetColor("_Emission"));
        Assert.InRange(chapter2pulse.pulse, 2.47f, 2.48f);

        // The offset is read after the beat so that a single frame at pulse 3.5 can be measured.
        // That frame moves the texture on by exactly 0.04, and the band changes to scale 3 with
        // red emission.
        float offset = meter.offset;
        chapter2pulse.pulse = 3.5f;
        Host.Frame();
        Assert.Equal(offset + 0.04f, mat.mainTextureOffset.x, 5);
        Assert.Equal(3, mat.mainTextureScale.x);
        Assert.Equal((Color)new Color32(250, 22, 22, 255), mat.GetColor("_Emission"));
        Assert.Equal(0, chapter2pulse.dead);

        // Out of range: kept at 1, the calm band.
        chapter2pulse.pulse = -4;
        Host.Frame();
        Assert.Equal(1, chapter2pulse.pulse);
        Assert.Equal((Color)new Color32(18, 90, 95, 255), mat.GetColor("_Emission"));

        chapter2pulse.pulse = 3.7f;
        // With the motor's die flag set, nothing changes for five frames; `dead` turns to 1 only
        // on the sixth. At that point the flatline plays, the heartbeat pitch drops to 0, the
        // texture scale jumps to 10, and the start menu is flagged live.
        CharacterMotor.die = 1;
        Host.Frames(5);
        Assert.Equal(0, chapter2pulse.dead);
        Host.Frame();
        Assert.Equal(1, chapter2pulse.dead);
        Assert.True(meter.deadpulse.isPlaying);
        Assert.Equal(0, meter.heart.pitch);
        Assert.Equal(10, mat.mainTextureScale.x);
        Assert.Equal(1, chapter2start.startmenulive);
        // 99 frames after death the fog is halfway between the two colours, and the player has
        // been pushed in +x with an angular drag of 5.
        Host.Frames(99);
        Assert.Equal(Color.Lerp(new Color32(31, 31, 31, 255), new Color32(74, 25, 25, 255), 0.5f), RenderSettings.fogColor);
        Assert.True(player.transform.position.x > 5);
        Assert.Equal(5, player.GetComponent<Rigidbody>().angularDrag);
        // The reload waits until the 199th frame after death. It stores `load` as 1 and clears
        // `dead` and `die`, and `CharacterMotor.bt` reads 200.
        Host.Frames(99);
        Assert.Equal(0, rec.transform.position.y);
        Assert.Equal(0, built);
        Host.Frame();
        Assert.Equal(1, built);
        Assert.Equal(1, PlayerPrefs.GetInt("load"));
        Assert.Equal(0, chapter2pulse.dead);
        Assert.Equal(0, CharacterMotor.die);
        Assert.Equal(200, CharacterMotor.bt);
        Assert.Empty(Host.errors);
    }
}
