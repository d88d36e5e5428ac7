// Stand-in for the engine's UI Graphic and MaskableGraphic (UnityEngine.UI): a UI element's color,
// whose alpha CrossFadeAlpha really fades over time (read on demand, no Update needed).
using UnityEngine;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        Color baseColor = Color.white;
        float fadeFrom, fadeTo, fadeStart, fadeDuration;
        bool fading, fadeUnscaled;

        float Now => fadeUnscaled ? Time.unscaledTime : Time.time;

        /// <summary>The color, with the alpha of a running cross-fade; setting it ends the fade.</summary>
        public virtual Color color
        {
            get
            {
                if (!fading)
                {
                    return baseColor;
                }
                float k = fadeDuration <= 0f ? 1f : Mathf.Clamp01((Now - fadeStart) / fadeDuration);
                Color c = baseColor;
                c.a = Mathf.Lerp(fadeFrom, fadeTo, k);
                if (k >= 1f)
                {
                    baseColor = c;
                    fading = false;
                }
                return c;
            }
            set
            {
                baseColor = value;
                fading = false;
            }
        }

        /// <summary>Fades the alpha from its current value to alpha over duration seconds of game time (unscaled if asked).</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            baseColor = color;
            fadeFrom = baseColor.a;
            fadeTo = alpha;
            fadeUnscaled = ignoreTimeScale;
            fadeStart = Now;
            fadeDuration = duration;
            fading = true;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
