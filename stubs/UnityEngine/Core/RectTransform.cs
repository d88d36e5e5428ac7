// Stand-in for the engine's RectTransform (UnityEngine): a Transform for UI with an anchored
// position (anchors and pivot at the parent's centre, so it is the local x, y).
namespace UnityEngine
{
    /// <summary>A UI transform; anchoredPosition is the local position's x and y.</summary>
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
