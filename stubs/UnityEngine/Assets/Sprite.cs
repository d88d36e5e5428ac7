// Stand-in for the engine's Sprite (UnityEngine): made from a rectangle of a texture, of which
// nothing is kept.
namespace UnityEngine
{
    public class Sprite : Object
    {
        Sprite()
        {
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }
}
