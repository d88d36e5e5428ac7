// Stand-in for the engine's UI Image (UnityEngine.UI): a graphic showing a sprite.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }
}
