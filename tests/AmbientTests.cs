/*
 * Checks the ambient-motion scripts in one scene. Random jitter must stay within fixed bounds and
 * keep changing, the rotator must turn a fixed amount each frame, and the wind force must swap
 * direction. The jumpscare must tilt while space is held and return once it is released. The
 * rolling ball must ignore space and react only to the up and d keys. Starting poses are checked
 * after the first frame, then key presses are held for a counted number of frames.
 */
using UnityEngine;
using Xunit;

// Ambient motion (chapter2randomheight, chapter2randomnoisescreen, slowrandom, slowrandomMove, chapter2rotate,
// chapter2windscript, jumpscare, RollingBall).
public class AmbientTests : Scene
{
    [Fact]
    public void ObjectsJitterSpinSwayTiltAndRoll()
    {
        var height = Make<chapter2randomheight>("h");
        var screen = Make<chapter2randomnoisescreen>("s", Vector3.up * 2);
        var slow = Make<slowrandom>("sr");
        // A starting value for rand; the final assert expects the script to have changed it.
        slow.rand = 0.3f;
        var move = Make<slowrandomMove>("sm");
        var spin = Make<chapter2rotate>("r");
        spin.rote = new Vector3(0, 5, 0);
        var wind = Make<chapter2windscript>("w");
        // The wind script drives a ConstantForce: its relativeForce is winddirection2 after the
        // first frame and winddirection six frames later.
        wind.gameObject.AddComponent<ConstantForce>();
        wind.winddirection = Vector3.right;
        wind.winddirection2 = Vector3.left;
        wind.b = 3;
        wind.c = 100;
        var scare = Make<jumpscare>("j");
        var cam = Make<Camera>("cam");
        cam.tag = "MainCamera";
        var ball = Make<RollingBall>("ball").gameObject.AddComponent<Rigidbody>();
        ball.useGravity = false;
        Host.Frame();
        Assert.Equal(Vector3.left, wind.constantForce.relativeForce);
        // slowrandom starts at Euler(-30, 110, 0), and the jumpscare starts at local angles (359,
        // 359, 180).
        Assert.True(Quaternion.Angle(Quaternion.Euler(-30, 110, 0), slow.transform.rotation) < 0.01f);
        Assert.True(Vector3.Distance(new Vector3(359, 359, 180), scare.transform.localEulerAngles) < 0.01f);

        // Space tilts the scare and is no key of the ball.
        Input.PressKey("space");
        Host.Frames(6);
        Assert.Equal(279f, scare.transform.localEulerAngles.x, 2);
        Assert.Equal(Vector3.zero, ball.velocity);
        Assert.Equal(Vector3.right, wind.constantForce.relativeForce);
        // The rote of 5 on y over 7 frames so far gives 5 × 7 = 35 degrees.
        Assert.Equal(35f, spin.transform.localEulerAngles.y, 2);
        Input.ReleaseKey("space");
        Input.PressKey("up");
        Input.PressKey("d");
        Host.Frames(5);
        // Five frames of up give a forward velocity of 45 on z, and d turns the ball to a yaw of
        // 5; with space released, the scare is back at 359.
        Assert.Equal(45f, ball.velocity.z, 2);
        Assert.Equal(5f, ball.transform.eulerAngles.y, 2);
        Assert.Equal(359f, scare.transform.localEulerAngles.x, 2);
        Assert.InRange(height.transform.localPosition.y, 0, 4);
        Assert.InRange(screen.transform.localPosition.y, 1.85f, 2.15f);
        Assert.InRange(move.transform.localPosition.x, 0, 0.05f);
        // slowrandomMove jitters x and z by the same amount, staying within 0.05 of the origin.
        Assert.Equal(move.transform.localPosition.x, move.transform.localPosition.z);
        var was = (height.transform.localPosition, screen.transform.localPosition, move.transform.localPosition);
        Host.Frames(100);
        // The three positions are compared together as a tuple, so the assert holds if any of them
        // moved.
        Assert.NotEqual(was, (height.transform.localPosition, screen.transform.localPosition, move.transform.localPosition));
        Assert.NotEqual(0.3f, slow.rand);
        Assert.Empty(Host.errors);
    }
}
