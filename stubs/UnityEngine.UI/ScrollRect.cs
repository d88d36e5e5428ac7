// Stand-in for the engine's UI ScrollRect (UnityEngine.UI): holds its content and scroll position
// (0..1 per axis, 0 = left/bottom, 1 = right/top). Nothing is laid out.
using UnityEngine;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public float horizontalNormalizedPosition;
        public float verticalNormalizedPosition = 1f;

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                horizontalNormalizedPosition = value.x;
                verticalNormalizedPosition = value.y;
            }
        }
    }
}
