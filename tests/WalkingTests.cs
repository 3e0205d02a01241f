/*
 * Walks a player by setting the motor's velocity every frame, then checks distance, head bob
 * height, footstep sounds per surface and the coasting after release. Shared statics are reset
 * first, and each footstep clip is wired to Walkingaudio through the public field of the same
 * name.
 */
using UnityEngine;
using Xunit;

// Walking (CharacterMotor, chapter2headbob, Walkingaudio).
public class WalkingTests : Scene
{
    [Fact]
    public void PushMovesBobsTheHeadAndStepsBySurface()
    {
        CharacterMotor.outside = 0; CharacterMotor.bt = 0; chapter2headbob.bob = 0; MenuQuality.qualitylow = 0;
        simplelook.speed = 0.005f; chapter2followplayer.dead = 0;
        var p = Make("APlayer");
        p.AddComponent<CharacterController>();
        var motor = p.AddComponent<CharacterMotor>();
        var head = Make<chapter2headbob>("Head", new Vector3(0, 2, 0), p).transform;
        var w = p.AddComponent<Walkingaudio>();
        // Eleven sources are assigned by reflection; a name with no public field makes GetField
        // return null, and SetValue then throws.
        foreach (var n in "f1 f2 f3 f4 fw1 fw2 fw3 fw4 s1 s2 s3".Split(' '))
        {
            var a = p.AddComponent<AudioSource>();
            a.clip = new AudioClip(n, 0.3f);
            typeof(Walkingaudio).GetField(n).SetValue(w, a);
        }
        float high = 0;
        // Walk re-applies speed 5 every frame and records the highest head height reached.
        void Walk(int frames)
        {
            for (int i = 0; i < frames; i++) { motor.SetVelocity(Vector3.forward * 5); Host.Frame(); high = Mathf.Max(high, head.localPosition.y); }
        }
        // The stick pushed only a little: no footsteps.
        Walk(30);
        // 30 frames at speed 5 covering 3 units means each frame advances 0.02 seconds.
        Assert.Equal(5, CharacterMotor.vel, 3);
        Assert.Equal(3, p.transform.position.z, 3);
        Assert.Equal(30, CharacterMotor.bt);
        Assert.InRange(high, 2.24f, 2.26f); // amplitude 0.2 * 5 * 0.032 * 8
        Assert.False(w.f1.isPlaying || w.f2.isPlaying);

        simplelook.speed = 0.05f;
        Walk(27); // 4 per frame at speed 5, a step once past 100
        Assert.True(w.f1.isPlaying);
        // outside picks the clip set: 3 plays the s sounds and disables f1, and 1 plays the fw
        // sounds with a varied pitch.
        CharacterMotor.outside = 3;
        Walk(26);
        Assert.True(w.s2.isPlaying);
        Assert.False(w.f1.enabled);
        CharacterMotor.outside = 1;
        Walk(26);
        Assert.True(w.fw3.isPlaying);
        Assert.InRange(w.fw3.pitch, 0.95f, 1.2f);

        float z = p.transform.position.z;
        // With no more pushes the motor coasts a further 0.8 to 1 unit and is nearly at rest
        // within 40 frames.
        Host.Frames(40);
        Assert.InRange(p.transform.position.z - z, 0.8f, 1);
        Assert.InRange(CharacterMotor.vel, 0, 0.1f);
        Assert.Empty(Host.errors);
    }
}
