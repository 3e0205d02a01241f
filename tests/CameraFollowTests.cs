/*
 * Checks the chapter-two camera followers and smoothfollow's water crossings. Position and
 * rotation followers must match the head within one frame. The reaction camera must sit one unit
 * behind the head, the averaging camera must lag and then catch up, and the shake camera must tilt
 * its target. Dropping the head below y 0 must show the water sphere and set agonyTint only on
 * entry. Splash sounds must play only once splash2 is enabled, and a deep dive must set the pulse
 * to 3.
 */
using UnityEngine;
using Xunit;

// Camera follow (smoothfollow, smoothfollowcamera, chapter2averageanglefollow, camerashake,
// chapter2lockpos, followcloud).
public class CameraFollowTests : Scene
{
    /// <summary>
    /// Splash clips last 2 s, so a splash started on one frame is still playing when it is checked.
    /// </summary>
    static AudioSource Sound(string name) { var s = Make<AudioSource>(name); s.clip = new AudioClip(name, 2); return s; }

    static void Near(Quaternion a, Quaternion b) => Assert.True(Quaternion.Angle(a, b) < 0.1f);

    /// <summary>
    /// The static flags are zeroed because they are shared across scripts and survive between
    /// tests.
    /// </summary>
    [Fact]
    public void CamerasFollowAndWaterCrossingsShowOnce()
    {
        (chapter2followplayer.dead, MenuQuality.qualitylow, CharacterMotor.bt, simplelook.turndelta, chapter2pulse.pulse) = (0, 0, 0, 0, 0);
        var head = Make("Head", new Vector3(0, 2, 0)).transform;
        var f = Make<smoothfollow>("Main Camera");
        (f.target, f.sphere, f.splash, f.splash2) = (head, Make("WaterSphere"), Sound("Splash"), Sound("Splash2"));
        f.sphere.active = false;
        // The level leaves splash2 off until the sounds are wanted; the script checks it.
        f.splash2.enabled = false;
        var cam = Make<smoothfollowcamera>("ReactionCam");
        cam.target = head;
        var avg = Make<chapter2averageanglefollow>("GunCam");
        avg.target = head;
        var shake = Make<camerashake>("ShakeCam");
        shake.trans = Make("ShakeTarget").transform;
        var lockpos = Make<chapter2lockpos>("Hands");
        lockpos.target = head;
        var cloud = Make<followcloud>("Cloud");
        cloud.targetTransform = head;
        Host.Frame();

        head.position = new Vector3(3, 2, 4);
        head.rotation = Quaternion.Euler(0, 90, 0);
        Host.Frame();
        Assert.Equal(head.position, f.transform.position);
        Near(head.rotation, f.transform.rotation);
        // With the head at (3, 2, 4) turned 90 degrees, its forward is +x, so one unit behind is
        // (2, 2, 4).
        Assert.Equal(new Vector3(2, 2, 4), cam.transform.position);
        Near(head.rotation, cam.transform.rotation);
        Assert.Equal(head.position, lockpos.transform.position);
        Assert.Equal(head.position, cloud.transform.position);
        // After one frame the averaging camera is still more than a degree off; four frames later
        // it matches.
        Assert.False(Quaternion.Angle(avg.transform.rotation, head.rotation) < 1);
        Host.Frames(4);
        Near(head.rotation, avg.transform.rotation);
        Assert.True(shake.trans.localRotation.x < 0 && shake.trans.localRotation.y > 0);
        Assert.True(shake.transform.rotation.y > 0 && shake.transform.rotation.y < shake.trans.rotation.y);

        // Dropping below y 0 shows the sphere and sets agonyTint to 1, but no splash plays while
        // splash2 is disabled.
        head.position = new Vector3(3, -1, 4);
        Host.Frame();
        Assert.True(f.sphere.activeSelf);
        Assert.Equal(1, MobileBloom.agonyTint);
        Assert.False(f.splash.isPlaying);
        // The test clears agonyTint and expects it to stay 0 while the head remains underwater, so
        // it is set only on entry.
        MobileBloom.agonyTint = 0;
        Host.Frame();
        Assert.Equal(0, MobileBloom.agonyTint);
        head.position = new Vector3(3, 1, 4);
        Host.Frame();
        Assert.False(f.sphere.activeSelf);
        Assert.False(f.splash2.isPlaying);

        f.splash2.enabled = true;
        // With splash2 enabled, a dive to -12 plays the splash and sets the pulse to 3, and
        // surfacing plays splash2.
        head.position = new Vector3(3, -12, 4);
        Host.Frames(2);
        Assert.True(f.sphere.activeSelf && f.splash.isPlaying);
        Assert.Equal(3, chapter2pulse.pulse);
        head.position = new Vector3(3, 1, 4);
        Host.Frame();
        Assert.True(f.splash2.isPlaying);
        Assert.Empty(Host.errors);
    }
}
