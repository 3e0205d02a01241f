/*
 * Drives one long scenario through four chapter-two hazards. They share a single player and the
 * static pulse and checkscript counters, so the steps must run in order and each later assertion
 * depends on what the earlier ones leave. The scenario checks the starting state, then the hand
 * zone, then the lunging object, and last the end flags that lower the arm and turn the sea red.
 */
using UnityEngine;
using Xunit;

// Hazards (chapter2armrandom, chapter2suddenmove, chapter2handraise, chapter2redsea).
public class HazardTests : Scene
{
    [Fact]
    public void ArmsSlapObjectsLungeHandsRiseSeaReddens()
    {
        // These statics outlive each test, so they are reset before any hazard is made; stalker 1
        // with end and firelit at 0 is the state the early checks run in.
        chapter2pulse.pulse = 0;
        chapter2pulse.dead = 0;
        chapter2checkscript.end = chapter2checkscript.firelit = 0;
        chapter2checkscript.stalker = 1;
        var player = Make<CharacterMotor>("APlayer", new Vector3(0, 0, -100));
        player.gameObject.AddComponent<CharacterController>();
        var arm = Make<chapter2armrandom>("arm");
        arm.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        arm.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        arm.APlayer = player.transform;
        arm.slap = arm.gameObject.AddComponent<AudioSource>();
        arm.slap.clip = new AudioClip("slap", 1);
        arm.dir2 = new Vector3(1, 0, 1);
        var lunger = Make<chapter2suddenmove>("bed", new Vector3(100, 0, 0));
        lunger.gameObject.AddComponent<BoxCollider>();
        lunger.gameObject.AddComponent<MeshRenderer>().isVisible = true;
        lunger.playerbody = lunger.playermotor = player.transform;
        var zone = Make<chapter2handraise>("handzone", new Vector3(50, 0, 0));
        zone.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        zone.hand = Make("hand").transform;
        zone.hand.localEulerAngles = new Vector3(350, 0, 0);
        var rock = Make("Rock", new Vector3(50, 5, 0));
        rock.AddComponent<BoxCollider>();
        var sea = Make<chapter2redsea>("sea");
        sea.gameObject.AddComponent<MeshRenderer>();
        // After two frames the sea is expected grey at 179 with alpha 127. The bed has no
        // rigidbody yet, because the player starts about 141 units from it, well outside the
        // 30-unit lunge range.
        Host.Frames(2);
        Assert.Equal(new Color32(179, 179, 179, 127), (Color32)sea.renderer.material.color);
        Assert.True(lunger.rigidbody == null);

        // The player walks into the hand zone: only something else raises the hand.
        player.transform.position = zone.transform.position;
        Host.Frames(10);
        Assert.Equal(350f, zone.hand.localEulerAngles.x, 1);
        // The rock placed in the zone is what raises the hand, and the player is moved near the
        // arm at z -0.9. Twelve frames later the test expects the hand tipped to 300..305, one
        // pulse, full agony tint, the slap playing and the player thrown back past z -10.
        rock.transform.position = zone.transform.position;
        player.transform.position = new Vector3(0, 0, -0.9f);
        Host.Frames(12);
        Assert.InRange(zone.hand.localEulerAngles.x, 300, 305.1f);
        Assert.Equal(1, chapter2pulse.pulse);
        Assert.Equal(1f, MobileBloom.agonyTint);
        Assert.True(arm.slap.isPlaying && player.transform.position.z < -10);
        // Lifting the rock to y 90 empties the zone, and forty frames let the hand settle back to
        // 350.
        rock.transform.position = Vector3.up * 90;
        Host.Frames(40);
        Assert.Equal(350f, zone.hand.localEulerAngles.x, 1);

        // Within 30 units the object lunges; at 2.5 it hits once, then goes when out of view.
        player.transform.position = new Vector3(100, 0, -10);
        Host.Frames(3);
        Assert.True(lunger.rigidbody && lunger.transform.position.z < 0);
        lunger.renderer.isVisible = false; // a glance away and back
        Host.Frame();
        lunger.renderer.isVisible = true;
        // The 130 frames give the lunge time to close to 2.5 units; pulse reaching exactly 2 shows
        // it struck once in spite of the glance away.
        Host.Frames(130);
        Assert.Equal(2, chapter2pulse.pulse);
        Assert.True(lunger != null); // seen, it stays
        lunger.renderer.isVisible = false;
        Host.Frames(2);
        Assert.True(lunger == null);

        // Setting firelit and end together and running 1800 frames is expected to lower the arm to
        // y -100, turn the sea fully red and set over to 1.
        chapter2checkscript.firelit = 1;
        chapter2checkscript.end = 1;
        Host.Frames(1800);
        Assert.Equal(-100f, arm.transform.position.y);
        Assert.Equal(new Color32(255, 0, 0, 127), (Color32)sea.renderer.material.color);
        Assert.Equal(1, sea.over);
        Assert.Empty(Host.errors);
    }
}
