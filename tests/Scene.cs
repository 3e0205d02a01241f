// Test helpers: each test plays the host. It starts from a cleared scene and cleared prefs, builds the
// objects it needs as the level wires them, gives input and runs frames through the host loop.
using UnityEngine;
using Xunit;

// The engine's scene, PlayerPrefs and the scripts' statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene() { Host.Reset(); }

    protected static GameObject Make(string name, Vector3 position = default, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = position;
        return g;
    }

    protected static T Make<T>(string name, Vector3 position = default, GameObject parent = null) where T : Component =>
        Make(name, position, parent).AddComponent<T>();

    protected static Touch Finger(int id, float x, float y, TouchPhase phase, float dx = 0, float dy = 0) =>
        new Touch { fingerId = id, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase };

    // Runs frames with the same touches held in each.
    protected static void Hold(int frames, params Touch[] touches)
    {
        for (int i = 0; i < frames; i++) { Input.SetTouches(touches); Host.Frame(); }
    }

    // A click on the screen point under a world position, seen by a camera at the screen's aspect.
    protected static void ClickOn(Camera cam, Vector3 world)
    {
        Vector3 local = cam.transform.InverseTransformPoint(world);
        float half = Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
        Input.Click(new Vector2(Screen.width * 0.5f * (1 + local.x / local.z / (half * cam.aspect)), Screen.height * 0.5f * (1 + local.y / local.z / half)));
        Host.Frame();
    }

    protected static GameObject Button(string name, Vector3 position)
    {
        var g = Make(name, position);
        g.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.8f, 0.2f);
        return g;
    }
}
