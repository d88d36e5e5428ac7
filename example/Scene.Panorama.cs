// Panorama books: the sphere, button and point prefabs, and the safety model's UI slots.
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        static partial void AddPanorama(GameObject game)
        {
            // PanoramaControl gets its own object: on GameControl the host's message ShowPanoramaEvent
            // ("bookId,buttonUrl") would reach its ShowPanoramaEvent(bookName) as well.
            Object.DestroyImmediate(game.GetComponent<PanoramaControl>());
            // It is activated before GameControl, whose GameGlobal looks it up.
            GameObject panoramaObject = Root("PanoramaControl", typeof(PanoramaControl));
            // Removing the object from roots and inserting it at the game object's index moves it
            // to just ahead of the game. With roots [A, game, B, PanoramaControl], Remove gives
            // [A, game, B] and Insert at 1 gives [A, PanoramaControl, game, B]. The index is read
            // after Remove, so it is right wherever the object stood.
            roots.Remove(panoramaObject);
            roots.Insert(roots.IndexOf(game), panoramaObject);
            PanoramaControl panorama = panoramaObject.GetComponent<PanoramaControl>();
            // The sphere and button prefabs stand outside the scene (see PanoPrefab). The sphere
            // only gets a renderer; the button also gets a collider.
            panorama.spherePrefab = PanoPrefab("PanoSphere", typeof(MeshRenderer));
            panorama.buttonPrefab = PanoPrefab("PanoButton", typeof(MeshRenderer), typeof(BoxCollider));

            PointControl points = game.GetComponent<PointControl>();
            points.imagePointPrefab = PanoPrefab("ImagePoint", typeof(ImagePoint), typeof(BoxCollider));
            // The Show child starts at zero scale with its 0.3 s scale tween switched off, so it
            // stays invisible until the tween is enabled.
            GameObject show = Child(points.imagePointPrefab, "Show", typeof(MeshRenderer), typeof(TweenScale));
            show.transform.localScale = Vector3.zero;
            TweenScale tween = show.GetComponent<TweenScale>();
            tween.duration = 0.3f;
            tween.enabled = false;
            // Each point prefab gets its own rendered Biao child.
            Child(points.imagePointPrefab, "Biao", typeof(MeshRenderer));

            points.audioPointPrefab = PanoPrefab("AudioPoint", typeof(AudioPoint), typeof(AudioSource), typeof(BoxCollider));
            // With playOnAwake off, a point made from this prefab stays silent until its source is
            // played.
            points.audioPointPrefab.GetComponent<AudioSource>().playOnAwake = false;
            Child(points.audioPointPrefab, "Biao", typeof(MeshRenderer));
            points.videoPointPrefab = PanoPrefab("VideoPoint", typeof(IPoint), typeof(MoviePlayer), typeof(MoviePlayControl), typeof(BoxCollider));
            Child(points.videoPointPrefab, "Biao", typeof(MeshRenderer));
            points.modelPointPrefab = PanoPrefab("ModelPoint", typeof(ModelPoint), typeof(BoxCollider));
            // Here the AudioSource sits on the Biao child, not on the point's root as with the
            // audio point; only its playOnAwake is switched off.
            Child(points.modelPointPrefab, "Biao", typeof(MeshRenderer), typeof(AudioSource)).GetComponent<AudioSource>().playOnAwake = false;

            // The safety model's panels: 13 summary pages and 4 choices (wrong, correct, final, exit).
            SecuritySystem_v1 security = roots.Find(r => r.name == "SecuritySystem").GetComponent<SecuritySystem_v1>();
            // Only the array size is set; all 13 slots stay null here.
            security.FinalUI.ChangeTextureList = new Texture[13];
            security.FinalUI.MeshRenderer = Child(security.gameObject, "FinalUI", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            security.ChooseUIs = new SecurityModelUI[4];
            for (int i = 0; i < 4; i++)
            {
                // Children Choose0 to Choose3 each carry the renderer that is handed to their
                // SecurityModelUI, in the order of ChooseUIs.
                GameObject choose = Child(security.gameObject, "Choose" + i, typeof(MeshRenderer), typeof(SecurityModelUI));
                security.ChooseUIs[i] = choose.GetComponent<SecurityModelUI>();
                security.ChooseUIs[i].MeshRenderer = choose.GetComponent<MeshRenderer>();
            }
        }

        /// <summary>An object outside the scene with those components.</summary>
        static GameObject PanoPrefab(string name, params System.Type[] components)
        {
            // Components are added in the order given; with no types the object comes back bare.
            GameObject prefab = EngineHost.NewPrefab(name);
            foreach (System.Type type in components)
            {
                prefab.AddComponent(type);
            }
            return prefab;
        }
    }
}
