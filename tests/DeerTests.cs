/*
 * Builds a deer carrying deerRandom and deerfollow, which share one particle emitter, with a
 * player at x 100 and a TempPlace at x 90. It then steps frames while toggling SafeHaven.safe and
 * placing a lighttest trigger on the deer. The checks are that the deer shrinks and mutes, regrows
 * in place while safe, and jumps with dust near the player once outside. After that it should
 * regrow at full volume, back away from the light, and stop once the light is gone.
 */
using UnityEngine;
using Xunit;

// Deer (deerRandom, deerfollow).
public class DeerTests : Scene
{
    [Fact]
    public void DeerJumpsNearThePlayerOutsideSafeHavensAndBacksOffInLight()
    {
        touch.spellbook = 1;
        touch.score = 0;
        SafeHaven.safe = 1;
        var player = Make("APlayer", new Vector3(100, 0, 0)).transform;
        var temp = Make("TempPlace", new Vector3(90, 1, 0)).transform;
        var deer = Make("Deer");
        deer.AddComponent<BoxCollider>();
        var r = deer.AddComponent<deerRandom>();
        var dust = r.someParticleEmitter = deer.AddComponent<ParticleEmitter>();
        r.myplayer = player;
        r.tempplace = temp;
        r.audio1 = deer.AddComponent<AudioSource>();
        deer.AddComponent<deerfollow>().someParticleEmitter = dust;
        Host.Frames(5);
        Assert.Equal(0, deer.transform.localScale.x, 3);
        Assert.Equal(0, r.audio1.volume, 3);
        // In a safe haven it grows back where it stood.
        Host.Frames(12);
        Assert.Equal(Vector3.zero, deer.transform.position);
        Assert.True(deer.transform.localScale.x > 1);

        SafeHaven.safe = 0;
        // The dust starts on the 600th frame after safe is cleared, and within ten frames the deer
        // lands on TempPlace.
        Host.Frames(599);
        Assert.False(dust.emit);
        Host.Frame();
        Assert.True(dust.emit);
        Host.Frames(10);
        Assert.Equal(temp.position, deer.transform.position);
        Assert.InRange(Vector3.Distance(player.position, deer.transform.position), 0, 36);
        Host.Frames(6);
        Assert.True(deer.transform.localScale.x > 1 && r.audio1.volume == 1);

        var light = Make("lighttest", deer.transform.position);
        light.AddComponent<BoxCollider>().isTrigger = true;
        var at = deer.transform.position;
        Host.Frames(5);
        Assert.Equal(at.z - 5 * 0.8f, deer.transform.position.z, 0.001f); // 40 units a second, backwards
        light.transform.position = Vector3.zero;
        Host.Frames(60);
        at = deer.transform.position;
        Host.Frames(5);
        Assert.Equal(at, deer.transform.position);
    }
}
