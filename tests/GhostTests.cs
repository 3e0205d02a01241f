using UnityEngine;
using Xunit;

// Ghost pack (chapter2followplayer), ghost girl (chapter2girlrandom, chapter2girldrop, chapter2checkcollision).
public class GhostTests : Scene
{
    static GameObject Box(string name, Vector3 at, float size, bool trigger = true)
    {
        var g = Make(name, at);
        var b = g.AddComponent<BoxCollider>();
        b.size = Vector3.one * size;
        b.isTrigger = trigger;
        return g;
    }

    Transform player;

    chapter2followplayer[] Pack(Vector3 at)
    {
        MenuQuality.qualitylow = 0;
        menuphonescript.menu = 1;
        chapter2checkscript.firelit = 0;
        chapter2pulse.pulse = 0;
        player = Make("APlayer", at).transform;
        var ghosts = new chapter2followplayer[4];
        for (int i = 0; i < 4; i++)
        {
            var g = Box("Ghost" + i, new Vector3(0, 90.85f, 420), 1, false);
            g.AddComponent<Rigidbody>().isKinematic = true;
            var f = ghosts[i] = g.AddComponent<chapter2followplayer>();
            f.TT = i;
            f.leader = player;
            f.follower = g.transform;
            f.someParticleEmitter = g.AddComponent<ParticleEmitter>();
        }
        return ghosts;
    }

    [Fact]
    public void GhostsCloseInOnTheirSidesBackOffInLightAndDieWithTheFire()
    {
        PlayerCar_Script.caron = 0;
        var ghosts = Pack(new Vector3(0, 90, 400)); // on the lighthouse path
        Host.Frames(2);
        // Only the ghost whose turn came first (TT 1) has stepped; a step lands in the next physics step.
        for (int i = 0; i < 4; i++) Assert.Equal(i == 1, ghosts[i].transform.position.z < 420);
        Host.Frames(3);
        Assert.True(ghosts[0].transform.position.x > 0 && ghosts[1].transform.position.x < 0);
        Assert.All(ghosts, g => Assert.True(g.transform.position.z < 420));
        Assert.Equal(0, chapter2pulse.pulse);
        Assert.Equal(0.8f, ghosts[1].audio1.pitch);

        player.position = new Vector3(0, 90, 412);
        Host.Frames(10);
        Assert.InRange(chapter2pulse.pulse, 0.23f, 0.25f); // 4 ghosts × 0.006 a frame

        // A trigger not named as a light changes nothing.
        var lamp = Box("lamp", new Vector3(0, 90, 419), 6);
        Host.Frames(4);
        Assert.All(ghosts, g => Assert.Equal(0, g.inlight));
        lamp.name = "lightT";
        Host.Frames(5);
        Assert.All(ghosts, g => Assert.True(g.inlight == 1 && g.audio1.pitch > 1.3f && g.someParticleEmitter.emit));
        Assert.All(ghosts, g => Assert.True(g.transform.position.z > 420)); // backed away from the player

        chapter2checkscript.firelit = 1;
        lamp.transform.position = Vector3.zero;
        Host.Frames(179); // 100 frames out of the light, then 80 of dying
        Assert.All(ghosts, g => Assert.True(g != null && g.audio1 == null));
        Host.Frames(2);
        Assert.All(ghosts, g => Assert.True(g == null));
    }

    // Off the lighthouse path (z over 430) they back off for 40 frames, then hold; in the car they neither close in nor raise the pulse.
    [Theory]
    [InlineData(440, 0)]
    [InlineData(415, 1)]
    public void PackHuntsOnlyOnThePathAndNotInTheCar(float z, int car)
    {
        PlayerCar_Script.caron = car;
        var ghosts = Pack(new Vector3(0, 90, z));
        Host.Frames(45);
        var at = System.Array.ConvertAll(ghosts, g => g.transform.position);
        Host.Frames(20);
        Assert.Equal(at, System.Array.ConvertAll(ghosts, g => g.transform.position));
        Assert.Equal(0, chapter2pulse.pulse);
    }

    [Fact]
    public void GirlRelocatesNearThePlayerIsSentAwayByAShotAndDropsBelowSeaLevel()
    {
        chapter2checkscript.end = 0;
        chapter2checkscript.stalker = 1;
        chapter2checkscript.indi = 9; // 250 - 9 × 24: a move every 34 frames
        chapter2girlrandom.scared = chapter2girlrandom.girlgunhit = 0;
        chapter2checkcollision.collied = 0;
        chapter2soundcycle.shock = 0;
        touch.score = 0;
        var ground = Box("Ground", new Vector3(0, -60, 0), 100, false); // top at -10, below sea level
        ground.layer = 8;
        var player = Make("APlayer", new Vector3(0, -9, 0));
        player.AddComponent<CharacterController>();
        Box("Porch", new Vector3(100, -9, 0), 2).AddComponent<chapter2checkcollision>();
        var temp = Make("TempPlace", new Vector3(10, -8, 0));
        temp.AddComponent<Rigidbody>().isKinematic = true;
        var drop = Make<MeshRenderer>("GirlDrop", new Vector3(0, -30, 0));
        var d = drop.gameObject.AddComponent<chapter2girldrop>();
        d.player = player.transform;
        d.focusobject = drop.transform;
        d.girlgeo = Make("GirlGeo", default, drop.gameObject);
        d.fallani = drop.gameObject.AddComponent<Animator>();
        var girl = Box("girl", new Vector3(40, -5.5f, 0), 1, false);
        girl.AddComponent<Rigidbody>().isKinematic = true;
        var g = girl.AddComponent<chapter2girlrandom>();
        g.myLayerMask = 1 << 8;
        g.someParticleEmitter = girl.AddComponent<ParticleEmitter>();
        g.girldrop = drop.transform;
        g.girlfront = Make("GirlFront").transform;
        g.myplayer = player.transform;
        g.tempplace = temp.transform;
        g.audio2 = girl.AddComponent<AudioSource>();
        Host.Frames(20);
        Assert.Equal(0, girl.transform.localScale.x, 3);
        Assert.Equal(40, girl.transform.position.x);
        Host.Frame();
        var spot = new Vector3(10, -5.5f, 0); // 4.5 above the ground under the place picked
        Assert.Equal(spot, girl.transform.position);
        Assert.Equal(spot, drop.transform.position);
        Host.Frames(5);
        Assert.True(girl.transform.localScale.x >= 1);
        Assert.InRange(Mathf.Abs(temp.transform.position.x), 0, 25);

        // Unseen, the drop stays put and hidden; seen and within 20 units, it falls.
        Assert.False(d.enabled || d.girlgeo.activeSelf);
        drop.isVisible = true;
        Host.Frames(3);
        Assert.Equal(1, d.fallani.GetInteger("Fall"));
        Assert.Equal(2, chapter2soundcycle.shock);
        Assert.True(d.girlgeo.activeSelf && drop.transform.position.y < spot.y);

        // While the porch reports a touch she stays where she is.
        player.transform.position = new Vector3(100, -9, 0);
        Host.Frames(40);
        Assert.Equal(spot, girl.transform.position);
        player.transform.position = Vector3.zero;
        // The place is picked at random and skipped when within 5 units of her, so allow a few tries.
        for (int i = 0; i < 150 && Vector3.Distance(spot, girl.transform.position) < 5; i++) Host.Frame();
        Assert.True(Vector3.Distance(spot, girl.transform.position) >= 5);
        Assert.InRange(girl.transform.position.magnitude, 0, 36);

        chapter2girlrandom.girlgunhit = 1; // what a shot at "girl" sets
        Host.Frames(5);
        Assert.Equal(0, girl.transform.localScale.x, 3);
        Host.Frames(15);
        Assert.Equal(0, girl.transform.position.x);
        Host.Frames(4);
        Assert.True(girl.transform.localScale.x >= 1);
    }
}
