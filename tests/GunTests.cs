/*
 * Builds the player with simplelook and a camera, plus the fire script at (0, 1, 0) with its
 * particles, sounds and bullet, shell and sparks templates. It then drives the gun with taps and
 * drags. The first fact separates tap-to-fire from look drags, the top-band menu and reload. The
 * second shoots named targets one at a time and checks each reaction. The third checks rain and
 * torch effects indoors, outdoors and on low quality, the gun model and aim following, the aim
 * hold, the laser line, and gravity driven by the hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The gun (fire, killbullet, chapter2cartrage, bulletlookat, Chapter2gunfollow, chapter2gunlookat,
// chapter2resetscript, laserpointer).
public class GunTests : Scene
{
    fire gun;

    /// <summary>
    /// Registers a new object with the given components as a template. The game's copies carry
    /// (Clone) in their names, which Count tallies among live objects.
    /// </summary>
    static Transform Prefab(string name, params System.Type[] types) => Host.MakePrefab(new GameObject(name, types)).transform;

    static int Count(string name) => Host.Objects.Count(g => g.name == name + "(Clone)");

    /// <summary>
    /// Sends Began then Ended at one point on consecutive frames, making a tap with no movement.
    /// </summary>
    static void Tap(float x, float y)
    {
        Hold(1, Finger(0, x, y, TouchPhase.Began));
        Hold(1, Finger(0, x, y, TouchPhase.Ended));
    }

    // The player with simplelook (which turns touches into simplelook.inputx0/y0) and the gun at the
    // origin aiming down +z.
    void Build()
    {
        // Starts each fact with 25 rounds, menus, clicks and timers cleared, outdoors and on
        // normal quality, because these statics outlive a test.
        fire.bullet = 25;
        fire.menuon = fire.click = fire.holdfire = fire.screenhit = 0;
        fire.timer = 0;
        simplelook.resset = 1;
        simplelook.inputx0 = simplelook.inputy0 = 0;
        menuphonescript.menu = 1;
        CharacterMotor.bt = 150;
        CharacterMotor.outside = 1;
        CharacterMotor.vel = 0;
        MenuQuality.qualitylow = 0;
        chapter2checkscript.firelit = 0;
        chapter2girlrandom.girlgunhit = 0;
        var player = Make("APlayer", new Vector3(0, 0, -5));
        player.AddComponent<Rigidbody>().useGravity = false;
        var look = player.AddComponent<simplelook>();
        var cam = Make<Camera>("Main Camera", new Vector3(0, 1, -5), player);
        cam.gameObject.AddComponent<GreenNightVision>().enabled = false;
        look.head = cam.transform;
        look.movetest = Make("movetest").transform;
        look.mainsound = Make("MainSound");
        gun = Make<fire>("gun", Vector3.up);
        gun.playercamera = cam;
        gun.bullettext = Make<TextMesh>("bullettext");
        gun.hand = Make("hands").transform;
        gun.guncock = Make("guncock").transform;
        gun.gunrange = Make("gunrange").transform;
        gun.rain = Make<ParticleSystem>("rain");
        gun.skyrain = Make<ParticleSystem>("skyrain");
        gun.leaves = Make<ParticleSystem>("leaves");
        gun.rainsparkstorch = Make<ParticleEmitter>("torchsparks");
        gun.rainsparksgun = Make<ParticleEmitter>("gunsparks");
        gun.rainsparksdrip = Make<ParticleEmitter>("drips");
        gun.blaster = Make<AudioSource>("blaster");
        gun.blaster.clip = new AudioClip("shot", 1);
        gun.reloadA = Make<AudioSource>("reload");
        gun.reloadA.clip = new AudioClip("reload", 1);
        gun.projectile = Prefab("bullet", typeof(Rigidbody), typeof(killbullet));
        gun.bulletcase = Prefab("shell", typeof(Rigidbody), typeof(chapter2cartrage));
        gun.sparkes = Prefab("sparks", typeof(bulletlookat));
        gun.force = 100;
        Host.Frames(10);
    }

    [Fact]
    public void TapFiresMenuTapOpensMenuDragDoesNeitherEmptyClipReloads()
    {
        Build();
        // A 4 x 4 x 1 box at z 20, so its near face is at z 19.5, where the shot's sparks appear.
        Make("girl", new Vector3(0, 1, 20)).AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);

        Hold(1, Finger(0, 400, 300, TouchPhase.Began)); // a slow look drag in the middle
        // Forty frames at 2 pixels a frame make a slow drag, and neither it nor the tap outside
        // the shot zone fires.
        Hold(40, Finger(0, 500, 300, TouchPhase.Moved, 2, 0));
        Hold(1, Finger(0, 500, 300, TouchPhase.Ended));
        Tap(100, 384); // beside the shot zone
        Host.Frames(15);
        Assert.Equal(0, Count("bullet"));

        Tap(512, 384);
        Assert.Equal(1, Count("bullet"));
        Assert.Equal(1, Count("shell"));
        var sparks = GameObject.Find("sparks(Clone)");
        Assert.Equal(new Vector3(0, 1, 19.5f), sparks.transform.position);
        Assert.Equal(1, chapter2girlrandom.girlgunhit);
        Assert.True(gun.blaster.isPlaying && gun.chromatic.enabled);
        Assert.Equal(0.195f, gun.guncock.localPosition.y, 3); // cocked to .22, back .025 a frame
        Host.Frames(10);
        Assert.Equal(180f, sparks.transform.eulerAngles.y, 3); // faces the camera
        Assert.False(gun.chromatic.enabled);
        Assert.Equal(1110f, gun.gunrange.localPosition.y);

        // A fast drag at 50 pixels a frame also fires nothing, so the sparks count stays 1.
        Hold(1, Finger(0, 400, 300, TouchPhase.Began));
        Hold(2, Finger(0, 500, 300, TouchPhase.Moved, 50, 0));
        Hold(1, Finger(0, 600, 300, TouchPhase.Moved, 50, 0));
        Hold(1, Finger(0, 600, 300, TouchPhase.Ended));
        Host.Frames(2);
        Assert.Equal(1, Count("sparks"));
        Tap(512, 720); // the top band
        Host.Frames(2);
        Assert.Equal(1, fire.menuon);
        Assert.Equal(1, Count("sparks"));

        fire.menuon = 0;
        Hold(1, Finger(0, 400, 600, TouchPhase.Began)); // a look drag that ends in the top band
        Hold(2, Finger(0, 500, 720, TouchPhase.Moved, 50, 60));
        Hold(1, Finger(0, 500, 720, TouchPhase.Ended));
        Host.Frames(2);
        // This centre tap fires, which shows that the drag ending in the top band opened no menu.
        Tap(512, 384);
        Host.Frames(10);
        Assert.Equal(0, fire.menuon);
        Assert.Equal(2, Count("sparks"));

        // Tapping with an empty clip starts the reload, which leaves 12 rounds 39 frames later.
        fire.bullet = 0;
        Tap(512, 384);
        Host.Frames(2);
        Assert.True(gun.reloadA.isPlaying);
        Host.Frames(37);
        Assert.Equal(12, fire.bullet);
        Assert.Equal("12", gun.bullettext.text);
        Assert.Equal(0, Count("bullet")); // the first bullet and shell expired, the reload fired none
        Assert.Equal(0, Count("shell"));
        Assert.Equal(2, Count("sparks"));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Every target sits where the girl did, in the line of a centre shot.
    /// </summary>
    GameObject Target(string name, params System.Type[] types)
    {
        var g = new GameObject(name, types);
        g.transform.position = new Vector3(0, 1, 20);
        g.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
        return g;
    }

    /// <summary>
    /// Fires once and waits ten frames, then drops any target still above ground to y -500 so it
    /// cannot block the next shot. A target the game already moved below ground, such as the arm at
    /// y -100, stays put, and null just fires.
    /// </summary>
    void Shoot(GameObject g)
    {
        Tap(512, 384);
        Host.Frames(10);
        if (g && g.transform.position.y > 0) g.transform.position = new Vector3(0, -500, 0);
    }

    [Fact]
    public void ShotsHitNamedTargets()
    {
        Build();
        chapter2checkscript.moverocks = chapter2checkscript.end = fire.rockhit1 = 0;
        chapter2checkscript.stalker = 1;
        chapter2pulse.pulse = 5;
        // The script and gravity are off, so only the shot acts on the zombie: it sets hit and a
        // drag of 100.
        var zombie = Target("Zombie", typeof(Rigidbody), typeof(Animation), typeof(undead)).GetComponent<undead>();
        zombie.enabled = zombie.rigidbody.useGravity = false;
        zombie.zombie = zombie.gameObject;
        Shoot(zombie.gameObject);
        Assert.Equal(1, zombie.hit);
        Assert.Equal(100f, zombie.rigidbody.drag);

        var head = Target("zombieheadghost", typeof(krasue)).GetComponent<krasue>();
        head.enabled = false;
        head.waterpart = Prefab("blood");
        Shoot(head.gameObject);
        Assert.Equal(1, head.killhits);
        Assert.Equal(1, Count("blood"));

        var rock = Make<chapter2stonerotate>("rock1");
        rock.stonesong = rock.gameObject.AddComponent<AudioSource>();
        gun.rock1 = rock.gameObject;
        var glow = Target("glowRock");
        Shoot(null); // the rocks may not move yet
        Assert.Equal(0, fire.rockhit1);
        chapter2checkscript.moverocks = 1;
        // With moverocks at 1 the same glowRock now counts and turns rock1 by 0.1 on z.
        Shoot(glow);
        Assert.Equal(1, fire.rockhit1);
        Assert.Equal(0.1f, rock.rote.z, 3);

        var doll = Target("doll", typeof(chapter2rigkill)).GetComponent<chapter2rigkill>();
        doll.enabled = false;
        Shoot(doll.gameObject);
        Assert.True(doll.enabled && doll.rigidbody != null);
        Assert.Equal(0f, chapter2pulse.pulse);

        var crate = Target("breakablecrate", typeof(BreakableObject));
        Shoot(null);
        // The crate is destroyed outright, so == null holds.
        Assert.True(crate == null);

        var arm = Target("leftarmreach");
        Shoot(arm);
        Assert.Equal(-100f, arm.transform.position.y);
        Assert.Equal(1, gun.armkill);
        gun.armkill = 7; // as after six more arms
        // With armkill at 7 the shot at the girl ends the chapter: end becomes 1, stalker 0 and
        // girlgunhit back to 0.
        Shoot(Target("girl"));
        Assert.True(chapter2checkscript.end == 1 && chapter2checkscript.stalker == 0);
        Assert.Equal(0, chapter2girlrandom.girlgunhit);

        int sparks = Count("sparks");
        var boat = Target("Boat", typeof(Rigidbody)).rigidbody;
        boat.useGravity = false;
        // A boat hit leaves no sparks and pushes the boat along +z.
        Shoot(null);
        Assert.Equal(sparks, Count("sparks"));
        Assert.True(boat.velocity.z > 0);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RainFollowsPlaceAndQualityGunFollowsHandsLaserDrawn()
    {
        Build();
        var hands = Make("handstemp", new Vector3(2, 0, 0));
        hands.transform.rotation = Quaternion.Euler(0, 30, 0);
        var follow = Make<Chapter2gunfollow>("gunmodel");
        follow.handstemp = hands.transform;
        follow.speed = 0.05f;
        follow.speedM = 0.4f;
        var aim = Make<chapter2gunlookat>("gunaim");
        aim.gameObject.AddComponent<chapter2resetscript>();
        aim.target = Make("aimtarget", new Vector3(10, 0, 0)).transform;
        aim.targetmirror = Make("aimmirror", new Vector3(10, 0, 5)).transform;
        aim.speed = 1;
        // The laser on the camera draws one red line from the gun to gunrange, fading from alpha 1
        // to 0.
        var laser = gun.playercamera.gameObject.AddComponent<laserpointer>();
        laser.lazersight = gun.transform;
        laser.hit = gun.gunrange;
        Host.Frames(2);
        // Outdoors (outside 1) the rain, leaves, gun sparks and drips run while the torch sparks
        // do not, and going indoors flips each one.
        Assert.True(gun.skyrain.enableEmission && gun.rain.enableEmission && gun.leaves.enableEmission && gun.rainsparksgun.emit && gun.rainsparksdrip.emit);
        Assert.False(gun.rainsparkstorch.emit);
        Assert.Contains((gun.transform.position, gun.gunrange.position, new Color(1, 0, 0, 1), new Color(1, 0, 0, 0)), GL.lines);

        CharacterMotor.outside = 0; // indoors
        Host.Frame();
        Assert.False(gun.skyrain.enableEmission || gun.rain.enableEmission || gun.leaves.enableEmission || gun.rainsparksgun.emit || gun.rainsparksdrip.emit);
        Assert.True(gun.rainsparkstorch.emit);
        // Low quality turns the torch sparks off too, and the flag reads 3 a frame later.
        MenuQuality.qualitylow = 1;
        Host.Frame();
        Assert.False(gun.rainsparkstorch.emit);
        Assert.Equal(3, MenuQuality.qualitylow);

        // The hands sit at (2, 0, 0) turned 30, and the aim target at (10, 0, 0) lies due +x, so
        // the aim yaw is 90.
        Host.Frames(40);
        Assert.InRange(Vector3.Distance(hands.transform.position, follow.transform.position), 0f, 0.1f);
        Assert.Equal(30f, follow.transform.eulerAngles.y, 2);
        Assert.Equal(90f, aim.transform.eulerAngles.y, 2);
        Host.Frames(16); // resetscript holds the aim from its frame 60 to 100
        // The aim has run 2 + 1 + 1 + 40 + 16 = 60 frames, the start of the hold. This move behind
        // it is therefore ignored 39 frames later and followed 20 frames after that, at yaw 180.
        aim.target.position = new Vector3(0, 0, -10);
        Host.Frames(39);
        Assert.Equal(90f, aim.transform.eulerAngles.y, 2);
        Host.Frames(20);
        Assert.Equal(180f, aim.transform.eulerAngles.y, 2);

        // With the fire lit, sideways gravity follows the hand's reach and goes once it is back.
        chapter2checkscript.firelit = 1;
        // With the hand 10 ahead on z, gravity gets a z part of -300, which returns to 0 once the
        // hand is back at the origin.
        gun.hand.position = new Vector3(0, 0, 10);
        Host.Frame();
        Assert.Equal(new Vector3(0, -9, -300), Physics.gravity);
        gun.hand.position = Vector3.zero;
        Host.Frame();
        Assert.Equal(new Vector3(0, -9, 0), Physics.gravity);
        Assert.Empty(Host.errors);
    }
}
