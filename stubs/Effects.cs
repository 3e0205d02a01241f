// Stand-ins for Unity's image effects and the asset scripts (UnityEngine) that this project's scripts name but do not
// hold (MotionBlur, MobileBloom, GreenNightVision, ImageEffectBase, ImageEffects, ShowOverdraw,
// BreakableObject), written for this project so that its scripts run on .NET; not Unity's code. Nothing
// is drawn: each keeps the state the scripts set.
#nullable disable

namespace UnityEngine
{
    /// <summary>Stand-in for Unity's MotionBlur image effect.</summary>
    public class MotionBlur : MonoBehaviour
    {
        public float blurAmount = 0.8f;
    }

    /// <summary>Stand-in for Unity's MobileBloom image effect.</summary>
    public class MobileBloom : MonoBehaviour
    {
        /// <summary>The red agony tint over the screen, 0..1; it fades by 0.02 on each frame this effect renders.</summary>
        public static float agonyTint;

        void OnRenderImage(RenderTexture source, RenderTexture destination) => agonyTint = Mathf.Max(0f, agonyTint - 0.02f);
    }

    /// <summary>Stand-in for Unity's GreenNightVision image effect: switched on and off through enabled.</summary>
    public class GreenNightVision : MonoBehaviour { }

    /// <summary>Stand-in for Unity's ImageEffectBase: the material an effect renders with, made from its shader.</summary>
    public abstract class ImageEffectBase : MonoBehaviour
    {
        public Shader shader;
        Material made;

        protected Material material
        {
            get
            {
                if (made == null) made = new Material(shader) { hideFlags = HideFlags.HideAndDontSave };
                return made;
            }
        }

        /// <summary>An effect without a shader switches itself off.</summary>
        public virtual void Start() { if (shader == null) enabled = false; }
        protected virtual void OnDisable() { if (made != null) DestroyImmediate(made); made = null; }
        public abstract void OnRenderImage(RenderTexture source, RenderTexture destination);
    }

    /// <summary>Stand-in for Unity's ImageEffects helper; it counts the blits and keeps the last material.</summary>
    public static class ImageEffects
    {
        public static int blitCount;
        public static Material lastMaterial;

        public static void BlitWithMaterial(Material material, RenderTexture source, RenderTexture destination) { blitCount++; lastMaterial = material; }
    }

    /// <summary>Stand-in for Unity's ShowOverdraw effect.</summary>
    public class ShowOverdraw : MonoBehaviour
    {
        public bool fullOverdraw;
    }

    /// <summary>Stand-in for the BreakableObject asset script of the crates.</summary>
    public class BreakableObject : MonoBehaviour
    {
        /// <summary>Breaks the crate: its object is destroyed at the end of the frame.</summary>
        public void triggerBreak() => Destroy(gameObject);
    }
}
