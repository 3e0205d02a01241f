/*
 * Moves a plain crate and then the player through four trigger zones, checking section loading and
 * unloading, a hint toggle and a sinking ghost. The zones sit ten units apart along x, and the
 * crate and player start fifty units below and above, so neither touches a zone until it is
 * placed.
 */
using UnityEngine;
using Xunit;

// Zones (chapter2assetloader, chapter2loadasset, chapter2instructions, chapter2ifghostsee).
public class ZoneTests : Scene
{
    /// <summary>
    /// A trigger box makes entering the zone raise trigger events instead of blocking the mover.
    /// </summary>
    static T Zone<T>(string name, float x) where T : Component
    {
        var z = Make<T>(name, new Vector3(x, 0, 0));
        z.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        return z;
    }

    [Fact]
    public void ZonesLoadSectionsShowHintsAndSinkGhosts()
    {
        Host.RegisterPrefab(Make("house"));
        Host.RegisterPrefab(Make("barn"));
        Make("oldsection");
        var spot = Make("spot", new Vector3(5, 0, 5)).transform;
        var a = Zone<chapter2assetloader>("zoneA", 0);
        a.prefabname = "house";
        a.prefabnameclone = "house(Clone)";
        a.prefabnamedelete = "oldsection";
        a.location = spot;
        var b = Zone<chapter2loadasset>("zoneB", 10);
        b.prefabname = "barn";
        // B names its own clone for deletion, so it can remove the barn it placed once the player
        // moves on.
        b.prefabnameclone = b.prefabnamedelete = "barn(Clone)";
        b.location = spot;
        var hint = Zone<chapter2instructions>("hintzone", 20);
        hint.inst = Make("hint");
        hint.inst.active = false;
        var ghost = Zone<chapter2ifghostsee>("ghost", 30);
        // The player carries a CharacterController, while the crate has only a BoxCollider, which
        // the zones ignore.
        var player = Make("APlayer", Vector3.up * 50);
        player.AddComponent<CharacterController>();
        var box = Make("crate", Vector3.down * 50);
        box.AddComponent<BoxCollider>();
        Host.Frame();

        // A crate pushed through the zones does nothing.
        foreach (var x in new[] { 10, 20, 30, 50 }) { box.transform.position = new Vector3(x, 0, 0); Host.Frame(); }
        Assert.NotNull(GameObject.Find("oldsection"));
        Assert.Null(GameObject.Find("house(Clone)"));
        Assert.False(hint.inst.activeSelf);
        Assert.Equal(0f, ghost.transform.position.y);

        // Path 0, 50, 0, 10: zone A is entered twice but clones the house only once and removes
        // the old section, then zone B places the barn at spot.
        foreach (var x in new[] { 0, 50, 0, 10 }) { player.transform.position = new Vector3(x, 0, 0); Host.Frame(); }
        Assert.Null(GameObject.Find("oldsection"));
        Assert.Single(Host.Objects, g => g.name == "house(Clone)");
        Assert.Equal(spot.position, GameObject.Find("barn(Clone)").transform.position);
        Assert.Equal((1, 1), (a.loaded, b.loaded));
        // Moving to 20 removes the barn, sets b.loaded back to 0 and shows the hint.
        player.transform.position = new Vector3(20, 0, 0);
        Host.Frame();
        Assert.Null(GameObject.Find("barn(Clone)"));
        Assert.Equal(0, b.loaded);
        Assert.True(hint.inst.activeSelf);
        // At 30 the hint hides again and the ghost zone drops to y -100.
        player.transform.position = new Vector3(30, 0, 0);
        Host.Frame();
        Assert.False(hint.inst.activeSelf);
        Assert.Equal(-100f, ghost.transform.position.y);
        Assert.Empty(Host.errors);
    }
}
