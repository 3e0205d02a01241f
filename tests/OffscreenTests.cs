/*
 * Gives each visibility-driven script a MeshRenderer through Seen and toggles renderer.isVisible
 * for all of them. It checks the switch-on when seen and the switch-off after each script's own
 * count of unseen frames. The timings run back to back in one test, so each later check relies on
 * frames already spent.
 */
using UnityEngine;
using Xunit;

// Off-screen switch-off (chapter2visable, chapter2particlevisable, chapter2particulghost, chapter2turnofftimer,
// chapter2turnoffdelay, chapter2spritesheet, animatetexture, chapter2rigkill, spirtlookat, spiritlookat2d, chapter2randomnoise).
public class OffscreenTests : Scene
{
    /// <summary>
    /// Adds the renderer whose isVisible the test flips; the first checks show it starts unseen.
    /// </summary>
    static T Seen<T>(string name) where T : Component
    {
        var c = Make<T>(name);
        c.gameObject.AddComponent<MeshRenderer>();
        return c;
    }

    [Fact]
    public void SeenSwitchOnUnseenSwitchOffAfterTheirFrames()
    {
        MenuQuality.qualitylow = 0;
        chapter2soundcycle.shock = 0;
        var player = Make("APlayer", new Vector3(10, 5, 0)).transform;
        var lamp = Seen<chapter2visable>("lamp");
        lamp.gameObject.AddComponent<Light>();
        var smoke = Seen<chapter2particlevisable>("smoke");
        smoke.gameObject.AddComponent<ParticleSystem>();
        var wisp = Seen<chapter2particulghost>("wisp");
        wisp.particul = wisp.gameObject.AddComponent<ParticleSystem>();
        wisp.player = player;
        wisp.shocklevel = 4;
        wisp.focusobject = Make("focus", Vector3.down).transform;
        var blob = Seen<chapter2turnofftimer>("blob");
        blob.blob = blob.gameObject.AddComponent<Projector>();
        var steam = Seen<chapter2turnoffdelay>("steam");
        steam.part = Make<ParticleSystem>("steampart");
        steam.part.gameObject.active = false;
        var sheet = Seen<chapter2spritesheet>("sheet");
        var tex = Seen<animatetexture>("tex");
        // a doll not yet shot: no rigidbody
        var doll = Seen<chapter2rigkill>("doll");
        var spirit = Seen<spirtlookat>("spirit");
        spirit.player = player;
        var spirit2 = Seen<spiritlookat2d>("spirit2");
        spirit2.player = player;
        var noise = Seen<chapter2randomnoise>("noise");
        var all = new Component[] { lamp, smoke, wisp, blob, steam, sheet, tex, doll, spirit, spirit2, noise };
        // Two unseen frames leave every effect off and the shock level untouched.
        Host.Frames(2);
        Assert.False(lamp.light.enabled || smoke.particleSystem.enableEmission || wisp.particul.enableEmission || blob.blob.enabled || sheet.enabled);
        Assert.Equal(0, chapter2soundcycle.shock);

        // Once seen, the wisp raises chapter2soundcycle.shock to its shocklevel of 4. The sheet is
        // scaled to 1/24 wide, and the texture offset follows half of Time.time. Both spirits face
        // the player at 10, 5, 0: the 3D one flat along x, the 2D one tilted up by 5/sqrt(125),
        // about 0.447.
        foreach (var c in all) c.renderer.isVisible = true;
        Host.Frames(2);
        Assert.True(lamp.light.enabled && smoke.particleSystem.enableEmission && wisp.particul.enableEmission && blob.blob.enabled);
        Assert.True(steam.part.gameObject.activeSelf && steam.part.enableEmission);
        Assert.Equal(4, chapter2soundcycle.shock);
        Assert.Equal(new Vector2(1 / 24f, 1), sheet.renderer.material.mainTextureScale);
        Assert.Equal(Time.time * 0.5f, tex.renderer.material.mainTextureOffset.x);
        Assert.Equal(1f, spirit.transform.forward.x, 3);
        Assert.Equal(5 / Mathf.Sqrt(125), spirit2.transform.forward.y, 3);
        Assert.InRange(noise.transform.localPosition.z, -0.15f, 0.15f);
        Assert.NotEqual(0f, noise.transform.localPosition.z);

        // One unseen frame stops the sheet, the texture, both spirits and the particle emissions;
        // the other scripts count frames first.
        foreach (var c in all) c.renderer.isVisible = false;
        Host.Frame();
        Assert.False(sheet.enabled || tex.enabled || spirit.enabled || spirit2.enabled);
        Assert.False(wisp.particul.enableEmission || steam.part.enableEmission);
        // By frame 151 the noise and doll scripts are off, by frame 201 the blob's projector is
        // off too, and by frame 3301 the smoke has stopped.
        Host.Frames(150);
        Assert.False(noise.enabled || doll.enabled);
        Assert.True(blob.blob.enabled);
        Host.Frames(50);
        Assert.False(blob.blob.enabled || blob.enabled);
        Host.Frames(3100);
        Assert.False(smoke.particleSystem.enableEmission || smoke.enabled);
        // Low quality counts three a frame: 5298, then past 5300.
        MenuQuality.qualitylow = 1;
        Host.Frames(666);
        Assert.True(lamp.light.enabled);
        Host.Frame();
        Assert.False(lamp.light.enabled || lamp.enabled);
        // Seen again before its 150 unseen frames are up, the doll keeps its script on.
        doll.renderer.isVisible = true;
        Host.Frame();
        doll.renderer.isVisible = false;
        Host.Frames(100);
        doll.renderer.isVisible = true;
        Host.Frames(60);
        Assert.True(doll.enabled);
        // None of this destroys the doll or the wisp; they are only switched off or kept on.
        Assert.True(doll != null && wisp != null);
        Assert.Empty(Host.errors);
    }
}
