/*
 * Runs six puzzle scripts side by side in one scene and checks that each one fires only once its
 * condition holds. The conditions are: all eight lock dials in place, a hand object with the right
 * name at the door, the glowing rock visible, the photo-fire flag set, the panel enabled, and the
 * glass hidden. The rock also needs the `moverocks` flag and the gun's hit flag. The test then
 * follows each puzzle to its end: the door and dial components destroy themselves, the drawer
 * slides out, the panel turns 180 degrees, and the burnt photo loses its collider and then its
 * object.
 */
using UnityEngine;
using Xunit;

// Puzzles (chapter2rotateactive, chapter2hinge, chapter2stonerotate, chapter2picburn, chapter2panel, chapter2smartglassactive).
public class PuzzleTests : Scene
{
    /// <summary>
    /// Each puzzle gets its own audio source with a nine-second clip, so `isPlaying` still holds
    /// several frames after the sound starts.
    /// </summary>
    static AudioSource Sound(GameObject g) { var a = g.AddComponent<AudioSource>(); a.clip = new AudioClip("s", 9); return a; }

    [Fact]
    public void LockDoorRocksPhotoPanelAndGlass()
    {
        chapter2checkscript.moverocks = 1;
        fire.rockhit1 = 0;
        var dial = Make<chapter2rotateactive>("lock");
        dial.draw = Make("drawer").transform;
        dial.audio1 = Sound(dial.gameObject);
        // dial b2 is set wrong: right would be below 200
        float[] ys = { 270, 270, 270, 270, 0, 270, 0, 0 };
        // Each transform is named `b1` to `b8` and assigned by reflection to the public field of
        // the same name on the lock.
        for (int i = 0; i < 8; i++)
        {
            var b = Make("b" + (i + 1)).transform;
            b.localEulerAngles = new Vector3(0, ys[i], 0);
            typeof(chapter2rotateactive).GetField(b.name).SetValue(dial, b);
        }
        var door = Make<chapter2hinge>("door", new Vector3(10, 0, 0));
        door.gameObject.AddComponent<MeshRenderer>();
        door.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        door.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        door.sound = Sound(door.gameObject);
        door.force = 0.01f;
        door.triggerkeytext = Make("keytext");
        door.triggerkeytext.active = false;
        var hand = Make("ahand", new Vector3(0, 0, 50));
        hand.AddComponent<BoxCollider>();
        var rock = Make<chapter2stonerotate>("glowRock", new Vector3(20, 0, 0));
        rock.rockhit = 1;
        rock.gameObject.AddComponent<MeshRenderer>();
        rock.stonesong = Sound(rock.gameObject);
        var photo = Make<chapter2picburn>("photo", new Vector3(30, 0, 0));
        photo.gameObject.AddComponent<MeshRenderer>();
        photo.gameObject.AddComponent<BoxCollider>();
        photo.fire = Make<ParticleEmitter>("fire");
        photo.smoke = Make<ParticleEmitter>("smoke");
        photo.firesound = Sound(photo.gameObject);
        var panel = Make<chapter2panel>("woodPile1");
        var glass = Make<chapter2smartglassactive>("glasscheck");
        glass.glass = Make("glass").transform;
        glass.item1 = Make("item1");
        glass.item2 = Make("item2");
        // During the first two frames no reward appears, and the panel and rock switch themselves
        // off until they are triggered.
        Host.Frames(2);
        Assert.False(glass.item1.activeSelf || glass.item2.activeSelf);
        Assert.False(panel.enabled || rock.enabled);

        // A hand of the wrong name touches the door; the wrong dial holds the drawer.
        hand.transform.position = door.transform.position;
        Host.Frames(3);
        Assert.Equal(0, door.open);
        Assert.Equal(0f, dial.draw.localPosition.x);

        dial.b2.localEulerAngles = Vector3.zero;
        // The hand is renamed and lifted out of the door's trigger for one frame. Putting it back
        // then counts as a new entry by an `ahandhit` object.
        hand.name = "ahandhit";
        hand.transform.position += Vector3.up * 5;
        Host.Frame();
        hand.transform.position = door.transform.position;
        // This frame sets every remaining trigger at once, so the next frame starts the lock
        // sound, door sound, rock song and fire sound together. The key text shows, the fire
        // emits, and the glass reveals both items and disables itself.
        rock.renderer.isVisible = true;
        chapter2picburn.photofire = 1;
        panel.enabled = true;
        glass.glass.gameObject.SetActive(false);
        Host.Frame();
        Assert.True(dial.audio1.isPlaying && door.sound.isPlaying && rock.stonesong.isPlaying && photo.firesound.isPlaying);
        Assert.True(door.triggerkeytext.activeSelf && photo.fire.emit);
        Assert.True(glass.item1.activeSelf && glass.item2.activeSelf && !glass.enabled);
        // the gun's hits: three Spin calls
        fire.rockhit1 = 1;
        // Three `Spin` calls, made while `fire.rockhit1` is set, lower the rock song's pitch to
        // 0.7. Over the next ten frames the rock turns 3 degrees on z and rises to a height of 3.
        for (int i = 0; i < 3; i++) rock.Spin();
        Assert.Equal(0.7f, rock.stonesong.pitch, 3);
        Host.Frames(10);
        Assert.Equal(3f, rock.transform.localEulerAngles.z, 1);
        Assert.Equal(3f, rock.transform.position.y);
        Assert.True(door.transform.localRotation.y < -0.1f);
        // After 65 frames in all, the door has removed its collider, its rigidbody and its own
        // component; Unity's overloaded `==` reports each of them as null.
        Host.Frames(55);
        Assert.True(door.collider == null && door.rigidbody == null && door == null);
        // 250 frames later the lock has destroyed itself with the drawer slid past x 1.25. The
        // panel has finished its turn to 180 degrees, reset its timer to 0 and disabled itself.
        Host.Frames(250);
        Assert.True(dial == null && dial.draw.localPosition.x > 1.25f);
        Assert.Equal(0, panel.timer);
        Assert.False(panel.enabled);
        Assert.Equal(180f, panel.transform.localEulerAngles.y, 2);
        // At this point the photo's collider is gone but the photo remains; it is removed only
        // after 80 more frames.
        Assert.True(photo.collider == null && photo != null);
        Host.Frames(80);
        Assert.True(photo == null);
        Assert.Empty(Host.errors);
    }
}
