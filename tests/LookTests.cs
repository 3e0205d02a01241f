/*
 * Builds a player with simplelook and drives it with faked touches. Build resets the statics the
 * script reads and runs ten frames so the presets settle. Each test then holds fingers for some
 * frames and reads the yaw, head pitch, stick position and speed. Left-side fingers move the
 * stick, right-side fingers turn, three fingers set simplelook.menu, and menuphonescript.menu at 0
 * freezes the body.
 */
using UnityEngine;
using Xunit;

// Touch look and move stick (simplelook).
public class LookTests : Scene
{
    GameObject player;
    Transform head, stick;

    simplelook Build()
    {
        simplelook.resset = 1; // as chapter2start leaves it when play starts
        menuphonescript.menu = 1;
        CharacterMotor.bt = 150;
        MenuQuality.qualitylow = 0;
        player = Make("APlayer");
        player.AddComponent<Rigidbody>().useGravity = false;
        var look = player.AddComponent<simplelook>();
        head = look.head = Make("Main Camera", Vector3.up, player).transform;
        stick = look.movetest = Make("movetest").transform;
        look.mainsound = Make("MainSound");
        look.mainsound.active = false;
        Host.Frames(10);
        return look;
    }

    [Fact]
    public void DragsTurnAndMoveThreeFingersOpenDiaryMenuFreezesBody()
    {
        PlayerPrefs.SetInt("looks", 2); // "moves" left unset
        var look = Build();
        // looks 2 gives a look scale of 0.75; with moves unset, the script writes 4 to it, which
        // gives a move scale of 1.
        Assert.Equal(0.75f, simplelook.sensel);
        Assert.Equal(1f, simplelook.sensem);
        Assert.Equal(4, PlayerPrefs.GetInt("moves"));
        Assert.True(look.mainsound.activeSelf);

        // A drag at x 800 is on the turning side; speed then reads 0.005, against 0.05 while the
        // stick moves.
        Hold(5, Finger(0, 800, 400, TouchPhase.Moved, 20, 10));
        float yaw = player.transform.eulerAngles.y;
        Assert.InRange(yaw, 1f, 90f);
        Assert.InRange(head.localEulerAngles.x, 270f, 359f); // a drag up tips the head back
        Assert.Equal(0.005f, simplelook.speed);

        Hold(3, Finger(0, 100, 300, TouchPhase.Moved, 0, 5));
        Assert.InRange(stick.position.y, 1.5f, 9f);
        Assert.Equal(0.05f, simplelook.speed);
        // A frame with no touches returns the stick to the origin.
        Host.Frame();
        Assert.Equal(Vector3.zero, stick.position);

        Hold(1, Finger(0, 100, 300, TouchPhase.Stationary), Finger(1, 500, 300, TouchPhase.Stationary), Finger(2, 900, 300, TouchPhase.Stationary));
        Assert.Equal(1, simplelook.menu);

        // With the phone menu open, both drags are ignored: the yaw holds, the stick stays at the
        // origin and all constraints are frozen; menu 1 restores rotation-only freezing.
        menuphonescript.menu = 0;
        yaw = player.transform.eulerAngles.y;
        Hold(3, Finger(0, 800, 400, TouchPhase.Moved, 20, 10));
        Hold(2, Finger(0, 100, 300, TouchPhase.Moved, 0, 5));
        var body = player.GetComponent<Rigidbody>();
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.Equal(Vector3.zero, stick.position);
        Assert.Equal(yaw, player.transform.eulerAngles.y);
        menuphonescript.menu = 1;
        Host.Frame();
        Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
        Assert.Empty(Host.errors);
    }

    // Every preset has its own look scale, move scale and coasting decay.
    [Theory]
    [InlineData(1, 0.5f, 1.71f, 0.25f)]
    [InlineData(2, 0.75f, 1.61f, 0.5f)]
    [InlineData(3, 0.85f, 1.57f, 0.75f)]
    [InlineData(4, 1f, 1.53f, 1f)]
    [InlineData(5, 1.1f, 1.5f, 1.25f)]
    public void PresetsSetScalesAndDecay(int preset, float sensel, float decay, float sensem)
    {
        PlayerPrefs.SetInt("looks", preset);
        PlayerPrefs.SetInt("moves", preset);
        var look = Build();
        Assert.Equal(sensel, simplelook.sensel);
        Assert.Equal(sensem, simplelook.sensem);
        Assert.Equal(decay, look.decay);
        // sensitivityX follows from the look scale; for example, preset 3 gives 32 × 0.85 × 1.3 =
        // 35.36.
        Assert.Equal(32f * sensel * 1.3f, look.sensitivityX);
    }

    // A finger on each side moves the stick and turns the body in the same frames.
    [Fact]
    public void TwoFingersMoveAndLookAtOnce()
    {
        Build();
        // The left finger drags 8 along x and the right one 20. Stick x lands in 2.9..5 with y 0,
        // and the head pitch stays 0 because neither drag has a vertical part.
        Hold(4, Finger(0, 100, 300, TouchPhase.Moved, 8, 0), Finger(1, 800, 400, TouchPhase.Moved, 20, 0));
        Assert.InRange(stick.position.x, 2.9f, 5f);
        Assert.Equal(0f, stick.position.y);
        Assert.Equal(0.05f, simplelook.speed);
        Assert.InRange(player.transform.eulerAngles.y, 0.5f, 90f);
        Assert.Equal(0f, head.localEulerAngles.x, 3);
    }
}
