// Stand-in for the engine's UI Text (UnityEngine.UI): a graphic showing a string.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";

        public Text()
        {
            color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
        }
    }
}
