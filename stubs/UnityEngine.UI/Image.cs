// Stand-in for the engine's UI Image (UnityEngine.UI): a graphic showing a sprite.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled,
        }

        float fill = 1f;

        public Sprite sprite;
        public Type type;

        /// <summary>How much of a Filled image shows, clamped to 0..1.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }
}
