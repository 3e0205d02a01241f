// Stand-in for the Unity engine's rendering part (UnityEngine): cameras, lights, renderers, materials,
// shaders, textures, text meshes, particles, GL lines, render and quality settings and terrain, written
// for this project so that its scripts run on .NET; not Unity's code. Nothing is drawn: each type keeps
// the state the scripts set, so a caller can read what they did (colours, texts, fog, lines, cameras).
#nullable disable
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    [System.Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, farClipPlane = 1000f, depth, orthographicSize = 5f;
        public Color backgroundColor;
        public DepthTextureMode depthTextureMode;
        float? aspectSet;
        float[] cullDistances = new float[32];

        /// <summary>Screen.width / Screen.height unless a script set it.</summary>
        public float aspect
        {
            get => aspectSet ?? (Screen.height > 0 ? (float)Screen.width / Screen.height : 1f);
            set => aspectSet = value;
        }
        public float[] layerCullDistances { get => (float[])cullDistances.Clone(); set => cullDistances = (float[])value.Clone(); }

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
        /// <summary>The camera rendering now (set by the host around OnPreRender..OnPostRender).</summary>
        public static Camera current { get; internal set; }

        /// <summary>A ray from the camera's position through the screen point (pixels, y up), by the vertical field of view and aspect.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = (2f * position.x / Screen.width - 1f) * tan * aspect;
            float y = (2f * position.y / Screen.height - 1f) * tan;
            return new Ray(transform.position, (transform.rotation * new Vector3(x, y, 1f)).normalized);
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f, range = 10f;
    }

    public class Projector : Behaviour { }

    public class Renderer : Component
    {
        Material mat;
        bool ownsMaterial;
        public bool enabled = true;
        /// <summary>-1: no lightmap.</summary>
        public int lightmapIndex = -1;
        /// <summary>Set by the host; a change sends OnBecameVisible/OnBecameInvisible at render.</summary>
        public bool isVisible { get; set; }
        internal bool wasVisible;

        /// <summary>This renderer's own material: made on first access (a copy of the shared one, if any).</summary>
        public Material material
        {
            get
            {
                if (!ownsMaterial || mat == null) { mat = mat != null ? new Material(mat) : new Material(Shader.Find("Diffuse")); ownsMaterial = true; }
                return mat;
            }
            set { mat = value; ownsMaterial = true; }
        }

        internal override void AfterClone() { ownsMaterial = false; }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        internal override void AfterClone() { base.AfterClone(); points = (Vector3[])points.Clone(); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; colors["_Color"] = Color.white; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name;
            colors = new Dictionary<string, Color>(source.colors); floats = new Dictionary<string, float>(source.floats);
            offsets = new Dictionary<string, Vector2>(source.offsets); scales = new Dictionary<string, Vector2>(source.scales);
        }
        /// <summary>A material with a shader made from ShaderLab source; the shader is named by its Shader "..." line.</summary>
        public Material(string contents) : this(new Shader(Regex.Match(contents ?? "", "Shader\\s*\"([^\"]*)\"").Groups[1].Value)) { }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        public void SetColor(string property, Color value) => colors[property] = value;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : default;
        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out var f) ? f : 0f;
        public void SetTextureOffset(string property, Vector2 value) => offsets[property] = value;
        public Vector2 GetTextureOffset(string property) => offsets.TryGetValue(property, out var v) ? v : Vector2.zero;
        public void SetTextureScale(string property, Vector2 value) => scales[property] = value;
        public Vector2 GetTextureScale(string property) => scales.TryGetValue(property, out var v) ? v : Vector2.one;
        /// <summary>Readies the pass for GL drawing; there is no GPU, so it only says the pass exists.</summary>
        public bool SetPass(int pass) => pass >= 0;
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, Color> globalColors = new Dictionary<string, Color>();

        internal Shader(string name) { this.name = name; }
        /// <summary>The shader of that name (one instance per name).</summary>
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out var s) || s.destroyed) shaders[name] = s = new Shader(name);
            return s;
        }
        public static void SetGlobalColor(string property, Color value) => globalColors[property] = value;
        public static Color GetGlobalColor(string property) => globalColors.TryGetValue(property, out var c) ? c : default;
        internal static void ResetGlobals() => globalColors.Clear();
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public int depth { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public static class GL
    {
        public const int LINES = 1;
        /// <summary>Every line segment drawn, with the colour at each end.</summary>
        public static readonly List<(Vector3 from, Vector3 to, Color fromColor, Color toColor)> lines = new List<(Vector3, Vector3, Color, Color)>();
        static int mode = -1;
        static Color current = new Color(1f, 1f, 1f, 1f);
        static (Vector3 at, Color color)? open;

        public static void Begin(int drawMode) { mode = drawMode; open = null; }
        public static void Color(Color c) => current = c;
        public static void Vertex3(float x, float y, float z)
        {
            if (mode != LINES) return;
            var v = new Vector3(x, y, z);
            if (open == null) { open = (v, current); return; }
            lines.Add((open.Value.at, v, open.Value.color, current));
            open = null;
        }
        public static void End() { mode = -1; open = null; }
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static float fogStartDistance, fogEndDistance;
        public static Material skybox;

        static RenderSettings() => Reset();

        /// <summary>A fresh scene's render state: grey fog from 0 to 300, a skybox material, no shader globals, no image-effect leftovers.</summary>
        internal static void Reset()
        {
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); fogStartDistance = 0f; fogEndDistance = 300f;
            skybox = new Material(Shader.Find("Skybox/6 Sided"));
            Shader.ResetGlobals();
            MobileBloom.agonyTint = 0f; ImageEffects.blitCount = 0; ImageEffects.lastMaterial = null;
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static AnisotropicFiltering anisotropicFiltering = AnisotropicFiltering.Enable;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
        internal static void Reset() { level = 0; anisotropicFiltering = AnisotropicFiltering.Enable; }
    }

    public class Terrain : Behaviour
    {
        public float detailObjectDistance = 80f;
        public TerrainData terrainData = new TerrainData();
        /// <summary>The first terrain on an active object in the scene.</summary>
        public static Terrain activeTerrain => Host.Live<Terrain>().FirstOrDefault();
    }

    public class TerrainData : Object
    {
        float[,] heights = new float[33, 33];

        /// <summary>Heights indexed [y, x], as stored.</summary>
        public float[,] GetHeights(int xBase, int yBase, int width, int height)
        {
            var part = new float[height, width];
            for (int y = 0; y < height; y++) for (int x = 0; x < width; x++) part[y, x] = heights[yBase + y, xBase + x];
            return part;
        }
        public void SetHeights(int xBase, int yBase, float[,] values)
        {
            for (int y = 0; y < values.GetLength(0); y++) for (int x = 0; x < values.GetLength(1); x++) heights[yBase + y, xBase + x] = values[y, x];
        }
    }
}
