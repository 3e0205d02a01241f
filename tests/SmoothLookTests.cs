/*
 * Checks `smoothlook`'s touch look. Finger drags feed a buffer, and the view turns to that
 * buffer's average. A collider tagged `bad` at mid range cuts the sensitivity while the look ray
 * hits it. The V and C keys switch between the two cameras.
 */
using UnityEngine;
using Xunit;

// Averaged touch look (smoothlook).
public class SmoothLookTests : Scene
{
    [Fact]
    public void DragsTurnThroughAverageAimSlowsOverBadTargetKeysSwitchCameras()
    {
        var view = Make("LookCamera");
        var look = view.AddComponent<smoothlook>();
        look.camera1 = Make<Camera>("Camera1");
        look.camera2 = Make<Camera>("Camera2");
        // A target only 10 units away is nearer than `aimNearestPoint`, so it does not slow the
        // drags.
        var bad = Make("Zombie", new Vector3(0, 0, 10)); // nearer than aimNearestPoint: no aim
        bad.tag = "bad";
        bad.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
        Host.Frame();

        // 5 drags of 10 at sensitivity 4 turn 4 degrees; the view shows the average of the buffer.
        Hold(5, Finger(0, 500, 300, TouchPhase.Moved, 10, 0));
        // After five drags the view has only reached half the turn, because the buffer still holds
        // earlier zero entries. Twenty stationary frames let the average settle at the full 4
        // degrees.
        Assert.Equal(2f, view.transform.eulerAngles.y, 3);
        Hold(20, Finger(0, 500, 300, TouchPhase.Stationary, 10, 0));
        Assert.Equal(4f, view.transform.eulerAngles.y, 3);

        // At 30 units the bad target is in aim range, so sensitivity drops from 4 to 1. The
        // 10-by-10 drags then add only 1 degree: yaw goes from 4 to 5 and pitch to 359, which is
        // -1.
        bad.transform.position = new Vector3(0, 0, 30);
        Hold(5, Finger(0, 500, 300, TouchPhase.Moved, 10, 10));
        Assert.Equal(1f, look.sensitivityX);
        Host.Frames(20);
        Assert.Equal(5f, view.transform.eulerAngles.y, 3);
        Assert.Equal(359f, view.transform.eulerAngles.x, 3);
        // Moving the target to 200 units takes it out of aim range, and sensitivity returns to 4
        // within a frame.
        bad.transform.position = new Vector3(0, 0, 200);
        Host.Frame();
        Assert.Equal(4f, look.sensitivityX);

        Input.PressKey(KeyCode.V);
        Host.Frame();
        Assert.True(!look.camera1.enabled && look.camera2.enabled);
        Input.PressKey(KeyCode.C);
        Host.Frame();
        Assert.True(look.camera1.enabled && !look.camera2.enabled);
        Assert.Empty(Host.errors);
    }
}
