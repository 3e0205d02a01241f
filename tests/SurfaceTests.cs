/*
 * Checks several small scripts that animate materials and image effects. `animateghost` scrolls a
 * noise texture, `WindController` sets the global wind colour, and `Chapter2linerender` stretches
 * a beam between its own position and `end` and scrolls it. `chapter2lightmapswitch` toggles the
 * level's lightmap index, and `chapter2treebillboard` sets the billboard-tree shader.
 * `EdgeDetectEffectNormals` asks for depth normals and blits once per frame, and
 * `ShowOverdrawToggle` turns on full overdraw at the space key. The beam is also checked to remove
 * itself once its end object is destroyed.
 */
using UnityEngine;
using Xunit;

// Surface effects (animateghost, WindController, Chapter2linerender, chapter2lightmapswitch, chapter2treebillboard,
// EdgeDetectEffectNormals, ShowOverdrawToggle).
public class SurfaceTests : Scene
{
    [Fact]
    public void TexturesWindBeamLightmapShaderEdgeAndOverdraw()
    {
        var ghost = Make<animateghost>("ghost");
        ghost.gameObject.AddComponent<MeshRenderer>();
        ghost.speed = 0.2f;
        Make<WindController>("wind");
        // the beam's end light is left unset
        var beam = Make<Chapter2linerender>("beam", new Vector3(1, 2, 3));
        beam.lineRenderer = beam.gameObject.AddComponent<LineRenderer>();
        beam.scrollspeed = 2;
        beam.end = Make("end", new Vector3(4, 5, 6)).transform;
        var level = Make<MeshRenderer>("level");
        level.lightmapIndex = 3;
        Make<chapter2lightmapswitch>("switch").level = level.gameObject;
        var tree = Make<chapter2treebillboard>("trees");
        var cam = Make<Camera>("cam");
        var edge = cam.gameObject.AddComponent<EdgeDetectEffectNormals>();
        edge.shader = Shader.Find("Hidden/EdgeDetect");
        var od = cam.gameObject.AddComponent<ShowOverdraw>();
        cam.gameObject.AddComponent<ShowOverdrawToggle>();
        Host.Frames(9);
        // Over 10 frames at speed 0.2, y has reached 2.
        float x = ghost.x;
        Host.Frame();
        // The offset takes the random x of the frame before.
        Assert.InRange(x, 0f, 0.2f);
        Assert.Equal(x, ghost.renderer.material.GetTextureOffset("_noise").x);
        Assert.Equal(2f, ghost.y, 3);
        Color wind = Shader.GetGlobalColor("_Wind");
        Assert.True(wind.r > 0 && wind.a == 0.5f);
        Assert.Equal(new Vector3(1, 2, 3), beam.lineRenderer.GetPosition(0));
        Assert.Equal(new Vector3(4, 5, 6), beam.lineRenderer.GetPosition(1));
        // The beam's texture scrolls in y at `scrollspeed` times the time, here 2.
        Assert.Equal(Time.time * 2, beam.renderer.material.mainTextureOffset.y);
        Assert.Equal("Hidden/TerrainEngine/BillboardTree", tree.mat.shader.name);
        Assert.Equal(1.5f, tree.mat.GetFloat("_boost"));
        Assert.Equal(DepthTextureMode.DepthNormals, cam.depthTextureMode);
        // Ten frames give ten blits, each using the edge shader's material.
        Assert.Equal(10, ImageEffects.blitCount);
        Assert.Same(edge.shader, ImageEffects.lastMaterial.shader);

        // Two frames after space is pressed, full overdraw is on.
        Input.PressKey("space");
        Host.Frames(2);
        Assert.True(od.fullOverdraw);
        // About 150 frames later the level's lightmap is switched off (-1), and 150 frames after
        // that the original index 3 comes back. By then the wind's red channel has gone negative.
        Host.Frames(150);
        Assert.Equal(-1, level.lightmapIndex);
        beam.end.position = Vector3.one;
        Host.Frames(150);
        Assert.Equal(3, level.lightmapIndex);
        Assert.Equal(Vector3.one, beam.lineRenderer.GetPosition(1));
        Assert.True(Shader.GetGlobalColor("_Wind").r < 0);
        // Destroying the end object makes the beam component destroy itself within two frames.
        Object.Destroy(beam.end.gameObject);
        Host.Frames(2);
        Assert.True(beam == null);
        Assert.Empty(Host.errors);
    }
}
