// Scene part of the book types: the word-button list's place, the star widget with its
// tweens and the shake book's count and avatars.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        static partial void AddBookTypes(GameObject game)
        {
            // A word card's button list stands in front of the camera, where its buttons are tapped.
            roots.Find(r => r.name == "WordUIBtn").transform.position = new Vector3(0, 0, 5);

            // The star widget: the star, hidden until a count comes, and two sides that turn and grow.
            GameObject widget = Root("NftStarValue");
            widget.transform.position = new Vector3(0, 2, 5);
            NftStartValueCrlNGUI stars = widget.AddComponent<NftStartValueCrlNGUI>();
            stars.nftObj = Child(widget, "Star", typeof(MeshRenderer));
            stars.nftObj.SetActive(false);
            stars.star_new_scale = Vector3.one * 1.2f;
            stars.selfRotation = new TweenRotation[2];
            stars.selfScale = new TweenScale[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject side = Child(widget, i == 0 ? "Left" : "Right", typeof(MeshRenderer));
                side.AddComponent<NextStarParTween>().iDirType = (_DirType)i;
                SeltRotationTween turn = side.AddComponent<SeltRotationTween>();
                turn.iDirType = (_DirType)i;
                turn.to = new Vector3(0, 0, i == 0 ? 15 : -15);
                turn.duration = 0.5f;
                SelfScaleTween grow = side.AddComponent<SelfScaleTween>();
                grow.iDirType = (_DirType)i;
                grow.from = Vector3.one * 0.5f;
                grow.duration = 0.5f;
                stars.selfRotation[i] = turn;
                stars.selfScale[i] = grow;
            }
            game.GetComponent<GameControl>().mNftStartValueCrl = stars;

            // The shake book: its count and the avatar of each count (1 to 3).
            GameObject book = Root("YaoYaoBook");
            book.transform.position = new Vector3(0, -2, 5);
            YaoYaoBookControl shake = game.GetComponent<YaoYaoBookControl>();
            shake.numText = Child(book, "Count", typeof(Text)).GetComponent<Text>();
            shake.spineParent = Child(book, "Avatar").transform;
            shake.spinePrefabs = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                shake.spinePrefabs[i] = EngineHost.NewPrefab((i + 1).ToString());
                shake.spinePrefabs[i].AddComponent<MeshRenderer>();
            }
        }
    }
}
