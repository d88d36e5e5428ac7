// Stand-in for the engine's Light (UnityEngine): a light component holding its intensity and color.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }
}
