// Scene additions of the custom-book pages: the page-button prefab VXMLParse and VJsonParse build
// a page's buttons from.
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        static partial void AddCustomBooks(GameObject game)
        {
            // Button root: collider, a one-second jump; its picture child, and under that the audio record.
            GameObject button = EngineHost.NewPrefab("PageButton");
            button.tag = "OnLineButton";
            button.transform.localScale = Vector3.one * 0.8f;
            button.AddComponent<BoxCollider>();
            button.AddComponent<Animation>().clip = new AnimationClip { name = "ButtonJump", length = 1f };
            GameObject texture = Child(button, "Texture", typeof(MeshRenderer), typeof(LoadOnLineButtonTexture), typeof(SetUITextures));
            GameObject record = Child(texture, "Record", typeof(MeshRenderer), typeof(UIAnimation));
            record.tag = "RecordButton";
            record.GetComponent<UIAnimation>().enabled = false;
            game.GetComponent<VXMLParse>().buttonPrefab = button;
        }
    }
}
