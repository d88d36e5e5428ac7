// Scene part of model viewing: what the 4D view, the lost page and the drawing books
// need beyond Scene.cs.
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        static partial void AddModelViewing(GameObject game)
        {
            // A model whose page is lost becomes a free 4D model, in custom books and drawing books.
            game.GetComponent<GameControl>().isZhongShaoFun = true;
            game.GetComponent<DrawBookControl>().isDrataToFun = true;

            // The tip badge ModelUIControl shows over a model: a picture and the ring that spins.
            GameObject tip = Child(mainCamera, "ModelUITip", typeof(ModelUITipControl));
            tip.transform.localPosition = new Vector3(0, 1.5f, 5);
            Child(tip, "Badge", typeof(MeshRenderer));
            Child(tip, "Ring", typeof(MeshRenderer));
            tip.SetActive(false);
            game.GetComponent<ModelUIControl>().uiTip = tip.GetComponent<ModelUITipControl>();
        }
    }
}
