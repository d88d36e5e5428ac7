// Stand-in for the engine's UI ScrollRect (UnityEngine.UI): holds its vertical scroll position
// (0..1, 0 = bottom, 1 = top). Nothing is laid out.
using UnityEngine;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition = 1f;
    }
}
