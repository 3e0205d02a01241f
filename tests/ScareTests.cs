/*
 * Tests the scare figure (`AMANDA`) against a player body standing close to it or just beyond its
 * reach. The figure swaps heads, screams, raises the static pulse, triggers the sound-cycle shock,
 * turns on motion blur and flings the body away. `SamGirlanimation` follows the shared
 * `animationscare` state: it sets the animator's `scare` float and shows the bad face, then
 * switches back once the player has been away long enough. Every static flag the scripts share is
 * zeroed first, so that counts such as pulse 1 and then 2 come from this test alone.
 */
using UnityEngine;
using Xunit;

// Scare figure (AMANDA, SamGirlanimation).
public class ScareTests : Scene
{
    /// <summary>
    /// Each part carries a `MeshRenderer`, because the girl's faces are checked through
    /// `renderer.enabled`.
    /// </summary>
    static GameObject Part(string name, GameObject parent) => Make<MeshRenderer>(name, default, parent).gameObject;

    [Fact]
    public void FigureScaresOncePerApproachAndTheGirlTurnsScaredAndBack()
    {
        chapter2checkscript.stalker = chapter2checkscript.end = 0;
        chapter2pulse.pulse = 0;
        chapter2soundcycle.shock = chapter2girlrandom.scared = SamGirlanimation.animationscare = 0;
        var body = Make<CharacterMotor>("APlayer");
        body.gameObject.AddComponent<CharacterController>();
        var cam = Make("Main Camera", Vector3.up, body.gameObject);
        var blur = cam.AddComponent<MotionBlur>();
        var fig = Part("Amanda", null);
        var a = fig.AddComponent<AMANDA>();
        a.player = cam.transform;
        a.playerbody = body.gameObject;
        a.lookatnode = Part("Head", fig);
        a.leftarm = Part("LeftArm", fig).transform;
        a.rightarm = Part("RightArm", fig).transform;
        a.leftarmrandom = Part("LeftClaw", fig).transform;
        a.rightarmrandom = Part("RightClaw", fig).transform;
        a.rightarmangle = Vector3.right;
        a.evilhead = Part("EvilHead", fig);
        a.goodhead = Part("GoodHead", fig);
        a.scream = fig.AddComponent<AudioSource>();
        a.scream.clip = new AudioClip("scream", 3);
        a.scarelight = fig.AddComponent<Light>();
        var girl = Part("SamGirl", null);
        var anim = girl.AddComponent<Animator>();
        var sam = girl.AddComponent<SamGirlanimation>();
        sam.niceface = Part("Nice", girl);
        sam.badface = Part("Bad", girl);
        sam.badteeth = Part("Teeth", girl);
        sam.badbag = Part("Bag", girl);
        // The figure must be marked visible before it reacts at all.
        fig.renderer.isVisible = true;

        // At z 6.1 the figure only keeps moving its right arm: the rotation differs one frame
        // later. The good head stays on and there is no scream.
        body.transform.position = new Vector3(0, 0, 6.1f); // just out of reach
        Host.Frames(3);
        var arm = a.rightarm.localRotation;
        Host.Frame();
        Assert.NotEqual(arm, a.rightarm.localRotation);
        Assert.True(a.goodhead.activeSelf && !a.evilhead.activeSelf && !a.scream.isPlaying);

        // The body is put back at z 4 on every frame because the push moves it. Even so, the
        // scream, pulse rise and shock happen once over all 30 frames, not once per frame.
        for (int i = 0; i < 30; i++) // the player stays close
        {
            body.transform.position = new Vector3(0, 0, 4);
            Host.Frame();
            if (i == 0) Assert.True(a.evilhead.activeSelf && !a.goodhead.activeSelf && a.scream.isPlaying);
        }
        Assert.Equal(1, chapter2pulse.pulse); // one scream per approach
        Assert.Equal(2, chapter2soundcycle.shock);
        // The push sets motion blur to 0.9 and throws the body at more than 20 units per second.
        Assert.True(blur.enabled && blur.blurAmount == 0.9f && body.velocity.magnitude > 20); // pushed
        Assert.Equal(1, anim.GetFloat("scare"));
        Assert.True(sam.badface.renderer.enabled && !sam.niceface.renderer.enabled);
        // Five frames later the good head is back and the scare light's intensity has changed.
        // About 40 frames after that, the blur and the light are off and
        // `chapter2girlrandom.scared` is 1.
        float flicker = a.scarelight.intensity;
        Host.Frames(5);
        Assert.True(a.goodhead.activeSelf && a.scarelight.intensity != flicker);
        Host.Frames(40);
        Assert.True(chapter2girlrandom.scared == 1 && !blur.enabled && !a.scarelight.enabled);

        // Coming close again after the scare has ended counts as a new approach, so the pulse goes
        // up to 2.
        body.transform.position = new Vector3(0, 0, 4);
        Host.Frame();
        Assert.Equal(2, chapter2pulse.pulse);
        // After 121 frames at a distance of 10, the girl's `scare` float is back to 0 and the nice
        // face is shown again.
        body.transform.position = new Vector3(0, 0, 10);
        Host.Frames(121);
        Assert.Equal(0, anim.GetFloat("scare"));
        Assert.True(sam.niceface.renderer.enabled && !sam.badface.renderer.enabled);
    }
}
