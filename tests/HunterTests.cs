/*
 * Exercises the axe zombie and the flying head against a player rig built by Player, which also
 * resets the static pulse, car speed and tint values every test reads. Zombie and Head wire each
 * enemy with stub animation clips, sounds and child objects. The tests then step frames and call
 * Zombiehit directly to drive hits. They check pulse, motion blur and tint on the player's side,
 * and blood clones, sounds and removed parts on the enemy's side.
 */
using UnityEngine;
using Xunit;

// Axe zombie (undead), flying head (krasue).
public class HunterTests : Scene
{
    CharacterMotor player;
    GameObject cam;
    MotionBlur blur;

    /// <summary>
    /// Statics are reset first because they outlive each test. The camera is parented one unit
    /// above the player, with blur and night vision off so a strike can be seen switching blur on.
    /// </summary>
    void Player(Vector3 at)
    {
        PlayerCar_Script.caron = 0;
        PlayerCar_Script.speed = 0;
        CharacterMotor.outside = 1;
        chapter2pulse.pulse = 0;
        chapter2pulse.dead = 0;
        MobileBloom.agonyTint = 0;
        player = Make<CharacterMotor>("APlayer", at);
        player.gameObject.AddComponent<CharacterController>();
        cam = Make("Main Camera", at + Vector3.up, player.gameObject);
        cam.AddComponent<Camera>();
        blur = cam.AddComponent<MotionBlur>();
        blur.enabled = false;
        cam.AddComponent<GreenNightVision>().enabled = false;
    }

    /// <summary>
    /// Makes a child Animation named after the body at its position, adding one clip per name so
    /// each named state exists for the weight checks.
    /// </summary>
    static Animation Model(GameObject body, params string[] clips)
    {
        var a = Make<Animation>(body.name + "Model", body.transform.position, body);
        foreach (var c in clips) a.AddClip(new AnimationClip(c, 1), c);
        return a;
    }

    static AudioSource Sound(GameObject g) { var s = g.AddComponent<AudioSource>(); s.clip = new AudioClip("s", 9); return s; }

    /// <summary>
    /// zombiekill is zeroed here so the kill check reads only this zombie's death.
    /// </summary>
    undead Zombie(Vector3 at)
    {
        chapter2checkscript.zombiekill = 0;
        var z = Make("Zombie", at);
        z.AddComponent<Rigidbody>().useGravity = false; // the ground holds it up
        z.AddComponent<CapsuleCollider>();
        var u = z.AddComponent<undead>();
        u.zombie = Model(z, "Walk_Axe", "Attack_1", "Attack_2", "Attack_Stance", "Hit", "Hit2Death").gameObject;
        u.mainplayer = player.gameObject;
        u.maincam = cam;
        u.aplayerbox = player.transform;
        u.awake = 1;
        u.sheild = Make("Shield", at, z);
        u.leftHand = Make("LeftHand", at, z);
        u.rightHand = Make("RightHand", at, z);
        u.Axe = Make("Axe", at, z);
        u.hitsound = Sound(z);
        u.constant = Sound(z);
        return u;
    }

    [Fact]
    public void ZombieChasesStrikesStaggersAndDies()
    {
        Player(new Vector3(940, 0, 520));
        var u = Zombie(new Vector3(940, 0, 500)); // inside the stretch where hits count
        var anim = u.zombie.animation;
        Host.Frames(20);
        Assert.InRange(u.playerdist, 0, 19.9f);
        Assert.True(u.hitsound.enabled);
        Assert.True(anim["Walk_Axe"].weight > 0.5f);

        // Four units away is close enough to strike: after 35 frames pulse is 1.5, blur is on
        // above 0.8 and the agony tint is full.
        player.transform.position = u.transform.position + new Vector3(0, 0, 4);
        Host.Frames(35);
        Assert.Equal(1.5f, chapter2pulse.pulse);
        Assert.True(blur.enabled && blur.blurAmount > 0.8f);
        Assert.Equal(1, MobileBloom.agonyTint);
        Assert.True(u.hitsound.isPlaying);
        Host.Frames(10);
        Assert.InRange(u.playerdist, 8, 30); // knocked back

        // A fast hit from anything but the car's bumper leaves it standing.
        PlayerCar_Script.speed = 20;
        Make("Box094", u.transform.position).AddComponent<BoxCollider>();
        Host.Frame();
        Assert.Equal(0, u.dead);

        // Four direct hits five frames apart leave it alive but staggered, with drag 100; the
        // fifth kills it and raises zombiekill to 1.
        for (int i = 0; i < 4; i++) { u.Zombiehit(); Host.Frames(5); }
        Assert.Equal(0, u.dead);
        Assert.True(u.hit > 0 && u.rigidbody.drag == 100);
        u.Zombiehit();
        Assert.Equal(1, chapter2checkscript.zombiekill);
        // After death the constant sound holds full volume for 50 frames and fades to 0 within 21
        // more, by which time the rigidbody and axe are gone and the shield is hidden.
        Host.Frames(50);
        Assert.Equal(1, u.constant.volume);
        Host.Frames(21);
        Assert.Equal(0, u.constant.volume, 3);
        Assert.True(u.rigidbody == null && u.Axe == null && !u.sheild.activeSelf);
        Assert.Empty(Host.errors);
    }

    // Only the car's bumper (Box095) faster than 10 kills; shots count only where x is 926..957 and z > 466.
    [Theory]
    [InlineData(10f, 940, 0, 5)]
    [InlineData(10.5f, 940, 1, 5)]
    [InlineData(0f, 900, 0, 0)]
    public void CarHitsAndCountedShots(float speed, float x, int carKills, int counted)
    {
        // The zombie starts 60 units from the player. The rows check that speed 10 does not kill,
        // that 10.5 does, and that at x 900, outside 926..957, none of the five shots is counted.
        Player(new Vector3(x, 0, 560));
        var u = Zombie(new Vector3(x, 0, 500));
        Host.Frame();
        PlayerCar_Script.speed = speed;
        Make("Box095", u.transform.position).AddComponent<BoxCollider>();
        Host.Frame();
        Assert.Equal(carKills, u.dead);
        for (int i = 0; i < 5; i++) u.Zombiehit();
        Assert.Equal(counted, u.damage);
    }

    /// <summary>
    /// killY places the kill trigger, which the theory later moves to test the 50 threshold. Blood
    /// and RedBlood are made into prefabs so Count can find the clones the head spawns.
    /// </summary>
    krasue Head(float killY)
    {
        menuphonescript.menu = 1;
        Player(new Vector3(900, 89, 315));
        var h = Make("zombieheadghost");
        var body = h.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.drag = 2;
        h.AddComponent<SphereCollider>();
        var k = h.AddComponent<krasue>();
        k.ax = Model(h, "Fly", "Idle2", "Attack2", "Hit").gameObject;
        k.krasueobject = Make<MeshRenderer>("Face", default, h).gameObject;
        k.mainplayer = player.gameObject;
        k.maincam = cam;
        k.hit = Sound(h);
        k.shiver = Sound(h);
        k.waterpart = Host.MakePrefab(Make("Blood")).transform;
        k.waterpartred = Host.MakePrefab(Make("RedBlood")).transform;
        k.killtrigger = Make("KillTrigger", new Vector3(0, killY, 0)).transform;
        return k;
    }

    /// <summary>
    /// Counts live objects by exact name; used for the prefab clones, whose names end in (Clone).
    /// </summary>
    static int Count(string name) => System.Array.FindAll(Host.Objects, g => g.name == name).Length;

    [Fact]
    public void HeadChasesStrikesOncePerApproachRecoilsAndDies()
    {
        var k = Head(100);
        Host.Frames(20);
        Assert.InRange(k.distance, 10, 14.9f);
        // The player is held one unit below and one ahead of the head for six frames, yet the
        // strike lands once, giving pulse 1.5.
        for (int i = 0; i < 6; i++) { player.transform.position = k.transform.position + new Vector3(0, -1, 1); Host.Frame(); }
        Assert.Equal(1.5f, chapter2pulse.pulse);
        Assert.True(k.hit.isPlaying && blur.enabled);
        Host.Frames(40); // knocked back beyond 10, where the strike re-arms
        // Closing in again after the knockback strikes a second time, bringing pulse to 3.
        player.transform.position = k.transform.position + new Vector3(0, -1, 1);
        Host.Frame();
        Assert.Equal(3, chapter2pulse.pulse);

        // Four hits: it recoils, bleeds each time, and flies on.
        for (int i = 0; i < 4; i++) { k.Zombiehit(); Host.Frame(); }
        Assert.Equal(4, Count("Blood(Clone)"));
        Assert.True(k.ax.animation["Hit"].weight > 0 && k.shiver.pitch == 2);
        Host.Frames(40);
        Assert.Equal(0, k.die);
        // The player is moved six units ahead before the fatal hit; the alpha read two frames
        // later is the baseline for the fade ten frames on.
        player.transform.position = k.transform.position + new Vector3(0, -1, 6);
        Host.Frames(2);
        float alpha = k.krasueobject.renderer.material.color.a;
        k.Zombiehit();
        Host.Frames(10);
        Assert.InRange(k.shiver.volume, 0.7f, 0.9f);
        Assert.Equal(alpha - 0.1f, k.krasueobject.renderer.material.color.a, 2); // fades 0.01 a frame
        // Forty frames later the head has spilled one RedBlood clone, deactivated, switched blur
        // off and moved to 900, 90, 300.
        Host.Frames(40);
        Assert.Equal(1, Count("RedBlood(Clone)"));
        Assert.False(k.gameObject.activeSelf || blur.enabled);
        Assert.Equal(new Vector3(900, 90, 300), k.transform.position);
    }

    [Theory]
    [InlineData(50, 0)]
    [InlineData(49, 1)]
    public void KillTriggerBelow50KillsTheHead(float y, int dies)
    {
        // Rows: a trigger at y 50 leaves the head alive, while y 49 kills it within 60 frames,
        // with one RedBlood clone.
        var k = Head(100);
        Host.Frames(5);
        k.killtrigger.position = new Vector3(0, y, 0);
        Host.Frames(60);
        Assert.Equal(dies, Count("RedBlood(Clone)"));
        Assert.Equal(dies == 0, k.gameObject.activeSelf);
    }
}
