/*
 * Builds a short-lived spark, two trees and two respawners in one scene. After five frames only
 * the capsule tree has lost its collider. The test then destroys both targets and expects the
 * spark gone and the crate replaced by a single prefab clone at its first position and rotation.
 * The respawner without a replacement is left with no target.
 */
using UnityEngine;
using Xunit;

// Lifetimes (chapter2quickkill, chapter2treekill, Respawner).
public class LifetimeTests : Scene
{
    [Fact]
    public void ObjectsExpireTreesLoseCollidersTargetsRespawn()
    {
        Make<Terrain>("terrain");
        var spark = Make<chapter2quickkill>("spark");
        spark.killtime = 5;
        var tree = Make<chapter2treekill>("tree");
        tree.gameObject.AddComponent<CapsuleCollider>();
        // a tree without a capsule
        var bush = Make<chapter2treekill>("bush");
        bush.gameObject.AddComponent<BoxCollider>();
        var prefab = Host.MakePrefab(Make("crate"));
        var crate = Make("crate", new Vector3(1, 2, 3));
        crate.transform.rotation = Quaternion.Euler(0, 90, 0);
        var spawn = Make<Respawner>("spawner");
        spawn.target = crate.transform;
        spawn.replace = prefab.transform;
        // a respawner left without a replacement
        var bare = Make<Respawner>("bare");
        bare.target = Make("barrel").transform;
        Host.Frames(5);
        Assert.True(spark != null && tree.collider == null && bush.collider != null);
        // The crate is moved to the origin before it is destroyed, so a clone at 1, 2, 3 shows the
        // respawner kept the position from the start.
        crate.transform.position = Vector3.zero;
        Object.Destroy(crate);
        Object.Destroy(bare.target.gameObject);
        Host.Frames(2);
        Assert.True(spark == null);
        Assert.Equal("crate(Clone)", spawn.target.name);
        Assert.Equal(new Vector3(1, 2, 3), spawn.target.position);
        Assert.Equal(90f, spawn.target.eulerAngles.y, 2);
        Assert.True(bare.target == null);
        Assert.Single(Host.Objects, g => g.name == "crate(Clone)");
        Assert.Empty(Host.errors);
    }
}
