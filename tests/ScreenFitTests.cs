/*
 * Checks how the quality and screen-fit scripts adapt the scene to screen size and to the
 * low-quality setting. `Build` sets the static screen size and quality before creating the camera,
 * menu, grass, bush and water. `MenuQuality` sets the field of view, the FOV shift and the physics
 * step. On low quality, grass is deactivated, the bush is parked at y -100 and the water is
 * disabled. On full quality the grass only loses its `chapter2lowkill` component and everything
 * else stays. Other scripts scale the sky, GUI camera and backdrop to the screen, and `FogProbe`
 * reads the fog that is in effect while each camera renders.
 */
using UnityEngine;
using Xunit;

// Quality and screen fit (MenuQuality, chapter2aspectscale, widthover2, Screensize, chapter2viewdistance,
// chapter2lowkill, chapter2lowqualitymove, chapter2water, chapter2fogsetting).
public class ScreenFitTests : Scene
{
    /// <summary>
    /// Records `RenderSettings.fogEndDistance` as it stands during this camera's own render, so
    /// per-camera fog can be compared with the global value.
    /// </summary>
    class FogProbe : MonoBehaviour
    {
        public float seen;
        void OnRenderImage(RenderTexture s, RenderTexture d) => seen = RenderSettings.fogEndDistance;
    }

    GameObject cam, grass, bush;
    chapter2water water;

    /// <summary>
    /// Screen size and the quality static have to be set before the objects are created, because
    /// the scripts read them when they start. `FOV` is zeroed so the shift can be checked afresh.
    /// </summary>
    void Build(int width, int height, int quality)
    {
        Screen.width = width;
        Screen.height = height;
        MenuQuality.qualitylow = quality;
        MenuQuality.FOV = 0;
        cam = Make("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<chapter2viewdistance>();
        Make<MenuQuality>("TitleMenu").maincam = cam;
        grass = Make("Grass");
        grass.AddComponent<chapter2lowkill>();
        bush = Make("Bush", new Vector3(1, 5, 1));
        bush.AddComponent<chapter2lowqualitymove>();
        water = Make<MeshRenderer>("Water").gameObject.AddComponent<chapter2water>();
    }

    [Fact]
    public void LowQualityOn1024FitsTheScreenAndParksObjects()
    {
        Build(1024, 768, 1);
        var probe = cam.AddComponent<FogProbe>();
        var map = Make<Camera>("MapCamera");
        map.depth = 1;
        var fog = map.gameObject.AddComponent<chapter2fogsetting>();
        fog.newfogcolour = new Vector4(0.1f, 0.2f, 0.3f, 1);
        var mapProbe = map.gameObject.AddComponent<FogProbe>();
        var sky = Make<chapter2aspectscale>("Sky");
        sky.maincam = cam.camera;
        sky.sfactor = 2;
        sky.transform.localScale = new Vector3(1, 3, 1);
        var gui = Make<Camera>("GuiCamera");
        gui.gameObject.AddComponent<widthover2>();
        var back = Make<Screensize>("Backdrop");

        // A 1024x768 (4:3) screen on low quality gives a field of view of 80, a shift of -0.05 and
        // a 0.03 physics step. The GUI camera's orthographic size is half the height (384), and
        // the backdrop is scaled to the full 1024x768.
        Host.Frames(3);
        Assert.Equal(80f, cam.camera.fieldOfView);
        Assert.Equal(-0.05f, MenuQuality.FOV);
        Assert.Equal(0.03f, Time.fixedDeltaTime);
        Assert.Equal(new Vector3(1 + 2 / 3f, 3, 1 + 2 / 3f), sky.transform.localScale);
        Assert.Equal(384f, gui.orthographicSize);
        Assert.Equal(new Vector3(1024, 768, 1), back.transform.localScale);
        var cull = cam.camera.layerCullDistances;
        // Only seven of the layer cull distances are checked: layer 0 is culled at 70, and layer
        // 11 is left at 0.
        Assert.Equal(new[] { 70f, 0, 33, 35, 10, 14, 22 }, new[] { cull[0], cull[11], cull[17], cull[21], cull[22], cull[23], cull[27] });
        Assert.False(grass.activeSelf);
        Assert.Equal(-100f, bush.transform.position.y);
        Assert.False(water.enabled);
        // The map camera renders with fog ending at 20, while the main camera and the global
        // setting stay at 300. `chapter2fogsetting` therefore changes the fog only for its own
        // camera's render. The global fog red of 0.5 is not the map's new colour of 0.1.
        Assert.Equal(20f, mapProbe.seen);
        Assert.Equal(300f, probe.seen);
        Assert.Equal(300f, RenderSettings.fogEndDistance);
        Assert.Equal(0.5f, RenderSettings.fogColor.r);

        // Seen again on low quality, the water switches itself back off.
        water.renderer.isVisible = true;
        // When the water is seen it turns back on for one frame and then off again, leaving its
        // texture offset at zero.
        Host.Frame();
        Assert.True(water.enabled);
        Host.Frame();
        Assert.False(water.enabled);
        Assert.Equal(Vector2.zero, water.renderer.material.mainTextureOffset);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        // The quality level is still 0 after three frames and reads 2 only after 26 more.
        Host.Frames(26);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// The aspect ratio decides the field of view: 1.5 gives 80 with a shift of -0.05, 1.6 gives 75
    /// with 0, and about 1.78 gives 65 with +0.05. Full quality keeps a 0.02 step and quality level
    /// 0.
    /// </summary>
    [Theory]
    [InlineData(480, 320, 80, -0.05f)]
    [InlineData(1280, 800, 75, 0)]
    [InlineData(1920, 1080, 65, 0.05f)]
    public void FieldOfViewFollowsTheAspectAndFullQualityKeepsAll(int width, int height, float fov, float shift)
    {
        Build(width, height, 0);
        Host.Frames(50);
        Assert.Equal(fov, cam.camera.fieldOfView);
        Assert.Equal(shift, MenuQuality.FOV);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Null(grass.GetComponent<chapter2lowkill>());
        Assert.True(grass.activeSelf);
        Assert.Equal(5f, bush.transform.position.y);
        // With the water left running for 50 frames, its texture offset reaches 0.25.
        Assert.Equal(0.25f, water.renderer.material.mainTextureOffset.x, 4);
    }
}
