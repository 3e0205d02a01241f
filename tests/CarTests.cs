/*
 * Builds a jeep driven by PlayerCar_Script and drives it through clicks and stationary touches.
 * The jeep has four wheel colliders, a car camera, a HUD with a chapter2speed speedometer and a
 * distant river trigger. Build resets the static flags and wires every reference that the car and
 * chapter2interaction read. Enter and Left hold the shared checks for the in-car and on-foot
 * states, so each fact runs Build, then Enter, acts, then Left, and finally requires that
 * Host.errors is empty.
 */
using UnityEngine;
using Xunit;

// The car (chapter2interaction, PlayerCar_Script, chapter2speed).
public class CarTests : Scene
{
    // Ratios (the scene's are unknown) that shift up and down below the 322 rpm brake.
    static readonly float[] ratios = { 12, 6, 3 };
    PlayerCar_Script car;
    GameObject player, playerCam, maincam, box, hud, river;
    Camera cam;
    TextMesh speedo;

    /// <summary>
    /// Resets statics an earlier test may have left set, such as speed, menu and the fire and
    /// stalker flags. It then runs one frame, so the scripts have ticked once before any input.
    /// </summary>
    void Build()
    {
        PlayerCar_Script.speed = 0; menuphonescript.menu = 1; MenuQuality.qualitylow = 0;
        chapter2checkscript.firelit = 0; chapter2checkscript.stalker = 1;
        Make<Terrain>("Terrain");
        player = Make("APlayer", new Vector3(0, 1, 0));
        player.AddComponent<CharacterController>();
        playerCam = Make("PlayerCamera", new Vector3(0, 1.6f, 0));
        maincam = Make("Main Camera", default, playerCam);
        maincam.tag = "MainCamera";
        cam = maincam.AddComponent<Camera>();
        var jeep = Make("Jeep", new Vector3(0, 1, 6));
        jeep.AddComponent<Rigidbody>().useGravity = false; // no ground to stand on
        jeep.AddComponent<AudioSource>().clip = new AudioClip("engine", 2);
        jeep.AddComponent<MeshRenderer>().isVisible = true;
        // A 2 x 1.5 x 4 box centred on the jeep, with its top at y 1.75. The click at (6, 4, 6)
        // passes above it, while a click at its centre enters the car.
        box = Make("Box095", jeep.transform.position, jeep);
        box.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
        // Puts a wheel 0.5 below the jeep centre at the given offsets, with radius 0.35: front
        // wheels at z +1.4 and back wheels at -1.4.
        WheelCollider Wheel(float x, float z)
        {
            var w = Make<WheelCollider>("Wheel", jeep.transform.position + new Vector3(x, -0.5f, z), jeep);
            w.radius = 0.35f;
            return w;
        }
        car = jeep.AddComponent<PlayerCar_Script>();
        car.FrontLeftWheel = Wheel(-0.9f, 1.4f); car.FrontRightWheel = Wheel(0.9f, 1.4f);
        car.BackLeftWheel = Wheel(-0.9f, -1.4f); car.BackRightWheel = Wheel(0.9f, -1.4f);
        car.GearRatio = ratios;
        car.car = jeep.GetComponent<Rigidbody>();
        car.frontbump = Make("FrontBump", new Vector3(0, 1, 8), jeep).transform;
        car.backbump = Make("BackBump", new Vector3(0, 1, 4), jeep).transform;
        car.plink = Make("PlayerLink", new Vector3(-2.5f, 1, 6), jeep).transform;
        car.carcam = Make("CarCamera", new Vector3(0, 2, 2), jeep);
        car.carcam.AddComponent<Camera>();
        car.carcam.active = false;
        hud = car.carhud = Make("CarHud");
        speedo = Make<TextMesh>("Speedo", default, hud);
        speedo.gameObject.AddComponent<chapter2speed>();
        hud.SetActiveRecursively(false);
        // Starts far off at z 500 and inactive, and only the river fact moves it onto the car.
        river = car.rivertigger = Make("rivertrig", new Vector3(0, 1, 500));
        river.AddComponent<BoxCollider>().isTrigger = true;
        river.active = false;
        car.maincam = maincam; car.alplayer = player; car.aplayer = player.transform; car.aplayercamera = playerCam.transform;
        car.head = Make("Head"); car.cone1 = Make("Cone1"); car.cone2 = Make("Cone2");
        car.arms = Make("Arms"); car.display = Make("Display"); car.text = Make("Text"); car.pauseD = Make("Pause");
        car.mirrortest = Make("Mirror").transform;
        var tap = Make<chapter2interaction>("Interaction");
        (tap.maincam, tap.carcam, tap.alplayer, tap.head, tap.cone1, tap.cone2, tap.arms) =
            (maincam, car.carcam, player, car.head, car.cone1, car.cone2, car.arms);
        Host.Frame();
    }

    /// <summary>
    /// Clicks the box through the player camera and checks the switches that happen at once: caron
    /// 1, body hidden and car camera on. One frame later it checks the delayed ones: HUD, river and
    /// display shown, the main camera under the car camera, and stalker cleared.
    /// </summary>
    void Enter()
    {
        ClickOn(cam, box.transform.position);
        Assert.Equal(1, PlayerCar_Script.caron);
        Assert.False(player.activeSelf || car.head.activeSelf || car.arms.activeSelf);
        Assert.True(car.carcam.activeSelf);
        Host.Frame();
        Assert.True(hud.activeSelf && river.activeSelf && car.display.activeSelf);
        Assert.Same(car.carcam.transform, maincam.transform.parent);
        Assert.Equal(0, chapter2checkscript.stalker);
    }

    void Left()
    {
        Assert.Equal(0, PlayerCar_Script.caron);
        Assert.True(player.activeSelf && maincam.transform.parent == playerCam.transform);
        Assert.False(hud.activeSelf || car.carcam.activeSelf || river.activeSelf);
        Assert.True(Vector3.Distance(car.plink.position, player.transform.position) < 0.3f); // the car rolls on
        Assert.Equal(1, chapter2checkscript.stalker);
        Assert.Equal(40, Terrain.activeTerrain.detailObjectDistance);
    }

    /// <summary>
    /// Holding a stationary finger 0 on consecutive frames acts as a pressed screen button.
    /// </summary>
    static Touch At(float x, float y) => Finger(0, x, y, TouchPhase.Stationary);

    [Fact]
    public void TapEntersDriveShiftsAndTopRightLeaves()
    {
        Build();
        ClickOn(cam, new Vector3(6, 4, 6));
        Assert.Equal(0, PlayerCar_Script.caron);
        Assert.True(player.activeSelf);
        Enter();

        var accel = At(1000, 100);
        var wheel = car.FrontLeftWheel;
        var left = Finger(1, 100, 700, TouchPhase.Stationary); // high, but not top right: stays in
        Hold(1, accel, left);
        // The audio is checked one frame after the rpm is read. For example, with rpm 50 the pitch
        // is 600 / 3000 * 4 + 0.8 = 1.6 and the volume is 600 / 3000 * 3 + 0.1 = 0.7.
        float rpm = wheel.rpm;
        Hold(1, accel, left);
        Assert.Equal(Mathf.Abs(rpm * 12) / 3000 * 4 + 0.8f, car.audio.pitch, 3);
        Assert.Equal(Mathf.Abs(rpm * 12) / 3000 * 3 + 0.1f, car.audio.volume, 3);
        Hold(28, accel, left);
        Assert.Equal(-30, wheel.steerAngle);
        Assert.InRange(car.transform.eulerAngles.y, 270, 359);
        // Only the accelerator is held here, so steering returns to 0. The loop stops at the
        // shift, where wheel rpm times 12 lies between 3000 and 3100 and the pitch is exactly 2.
        for (int i = 0; i < 600 && car.CurrentGear == 0; i++) Hold(1, accel);
        Assert.Equal(1, car.CurrentGear);
        Assert.InRange(wheel.rpm * 12, 3000, 3100);
        Assert.Equal(0, wheel.steerAngle);
        Assert.Equal(2, car.audio.pitch);
        // The displayed value is speed times 1.225, truncated, so a speed of 9 shows [ 11 Mph ].
        Assert.Equal("[ " + (int)(PlayerCar_Script.speed * 1.225f) + " Mph ]", speedo.text);
        Assert.InRange(PlayerCar_Script.speed, 8, 10);

        // Reverse brakes the car until the gear drops back.
        for (int i = 0; i < 200 && car.CurrentGear == 1; i++) Hold(1, At(700, 100));
        Assert.Equal(0, car.CurrentGear);
        Assert.InRange(wheel.rpm * 6, 500, 1000);

        // A touch at the top right leaves the car.
        Hold(1, At(1000, 700));
        Left();
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RiverThrowsThePlayerOutWithACrash()
    {
        Build();
        Enter();
        river.transform.position = car.transform.position;
        Host.Frame();
        Left();
        var crash = car.soundbit;
        Assert.Equal("crashbig", crash.clip.name); // a blank placeholder clip: it plays for no time
        // The crash object survives 203 frames and is gone on the next one, where the == null
        // check turns true once it has been destroyed.
        Host.Frames(203);
        Assert.True(crash != null);
        Host.Frame();
        Assert.True(crash == null);
        Assert.Empty(Host.errors);
    }
}
