// The custom-book models' part of the scene: what handles a tap on a shown model's button group.
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        static partial void AddCustomBookModels(GameObject game)
        {
            game.GetComponent<MXRSDKFunction>().CustomTouCh = game.AddComponent<CustomTouch>();
        }
    }
}
