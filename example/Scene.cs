// The host's scene: every object the scripts look up by name or path, with the program's
// components on them and their inspector fields set. Art is blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using KeJian.Manager;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// Resets the engine and builds the scene with its data under <paramref name="dataRoot"/>
        /// (the app's persistent data path), then runs the first frame so every Start has run.
        /// </summary>
        public static void Build(string dataRoot)
        {
            EngineHost.Reset();
            // The full path turns a relative data folder such as "." into an absolute one, and
            // streaming assets are placed under it, so BaiEggs.json is read from
            // DATA_DIR/StreamingAssets.
            Application.persistentDataPath = Path.GetFullPath(dataRoot);
            Application.streamingAssetsPath = Path.Combine(Application.persistentDataPath, "StreamingAssets");
            // Portrait screen, 1080 wide and 1920 high, full screen.
            Screen.SetResolution(1080, 1920, true);
            // roots is static and Root only appends to it, so it is emptied here; otherwise a
            // second Build would also activate the objects of the earlier scene.
            roots.Clear();

            // Camera on its rig (the courseware saves the rig's turn), its background plane and the
            // UI camera that ModelClickControlForProduct picks with.
            GameObject camera = mainCamera = Child(Root("CameraRig"), "Main Camera", typeof(Camera), typeof(GyroGameUpdate));
            // The MainCamera tag is what lets Camera.main find this camera.
            camera.tag = "MainCamera";
            GameObject cameraBg = Child(camera, "CameraBg", typeof(MeshRenderer), typeof(VideoPlaneControl));
            // The background plane sits 50 units in front of the camera, far behind the page
            // objects placed at z 5.
            cameraBg.transform.localPosition = new Vector3(0, 0, 50);
            Camera uiCamera = Child(camera, "UICamera", typeof(Camera)).GetComponent<Camera>();
            Root("m_ARCamera");

            // The tracked page: models and buttons go under LoadModel.
            GameObject modelNode = Root("ModelNode");
            modelNode.transform.position = new Vector3(0, 0, 5);
            modelNode.transform.eulerAngles = new Vector3(-90, 0, 0);
            Child(modelNode, "LoadModel");

            GameObject posTips = Root("ModelPosTips");
            foreach (string sphere in new[] { "SphereLeft", "SphereRight", "SphereTop", "SphereBottom", "SphereTop_Right", "SphereTop_Left", "SphereBottom_Right", "SphereBottom_Left", "CenterPoint" })
            {
                // These markers stay hidden when their root is activated at the end, because a
                // child keeps its own inactive state.
                Child(posTips, sphere, typeof(MeshRenderer)).SetActive(false);
            }

            Root("SDK", typeof(TrackerOptions));

            // Scan and hint UI.
            GameObject scanUI = Root("ScanUI");
            Child(scanUI, "ScanFrame", typeof(MeshRenderer));
            GameObject scanLine = Child(scanUI, "ScanLine", typeof(MeshRenderer), typeof(LINE_MOVE));
            Child(scanUI, "SaoMiao", typeof(MeshRenderer));
            GameObject fingerTip = Root("FingerTip", typeof(UITipControl));
            Child(fingerTip, "RotateTip", typeof(MeshRenderer));
            Child(fingerTip, "ScaleTip", typeof(MeshRenderer));
            Root("TipUI", typeof(MeshRenderer), typeof(SwitchTipUI));
            Root("AimATUI", typeof(MeshRenderer));
            GameObject recWordTipUI = Root("RecWordTipUI", typeof(MeshRenderer), typeof(UITipRecWordControl));
            Root("RenZhiAimAtUI", typeof(MeshRenderer), typeof(RenZhiKaAimAtControl));
            Root("ScheduleBookTipUI", typeof(MeshRenderer), typeof(UITipScheduleControl));
            Root("WaterMark", typeof(MeshRenderer));
            GameObject yaoyiyaoUI = Root("YaoYiYaoUI", typeof(YaoYiYaoScript));
            GameObject bottomView = Root("BottomView");
            GameObject noCameraBg = Root("NoCameraBg", typeof(MeshRenderer));
            Root("WordUIBtn");
            Root("HomePage", typeof(RectTransform));
            Root("CameraObjParent");
            Root("SecuritySystem", typeof(SecuritySystem_v1));
            Root("SecurityUI");
            Root("OtherSettings", typeof(MagicGlassOtherSettings));
            // The player's 14 sounds by index: 0 to 2 the model-loaded cues, 5 the page-found cue, 6 to 9 the scan tips.
            GameObject sounds = Root("Sounds");
            // The 14 sources are handed to SoundControl below, and the player picks them by index.
            AudioSource[] soundSources = new AudioSource[14];
            for (int i = 0; i < soundSources.Length; i++)
            {
                soundSources[i] = Child(sounds, "Sound" + i, typeof(AudioSource)).GetComponent<AudioSource>();
                // All 14 clips are one second long, so they share one cached file, blank-8000.wav,
                // but each gets its own clip and name.
                soundSources[i].clip = BlankClip("Sound" + i, 1f);
            }
            // Both lights go to GameControl.m_Light.
            Light[] lights = { Root("Light0", typeof(Light)).GetComponent<Light>(), Root("Light1", typeof(Light)).GetComponent<Light>() };

            // Courseware: the player, its actor and the home page.
            GameObject book = Root("NewCourseWareBook", typeof(GameManager));
            Root("Actor", typeof(BaseActor));
            // The home page has to exist before AddCourseware runs, because it finds
            // NewCourseWarePage under this book.
            BuildHomePage(book);

            // The object the host's messages go to, with every controller that GameGlobal holds.
            GameObject game = Root("GameControl",
                typeof(GameGlobal), typeof(GameControl), typeof(PointControl), typeof(GameInteraction),
                typeof(GameControlForProduct), typeof(ModelClickControlForProduct), typeof(DrawBookControl),
                typeof(OnlineButtonController), typeof(MXRSDKFunction), typeof(VXMLParse), typeof(VJsonParse),
                typeof(SoundControl), typeof(FourDExperienceControl), typeof(PuzzleControl),
                typeof(TaoBaoCardModelControl), typeof(BaiKeBookControl), typeof(ClassScheduleControl),
                typeof(MagicMirrorBookControl), typeof(WordRecognitionControl),
                typeof(WordRecognitionControlForBtnList), typeof(ScanCoverToBookControl),
                typeof(PanoramaControl), typeof(CourseWareControl), typeof(NewCourseWareControl),
                typeof(ModelUIControl), typeof(YaoYaoBookControl));

            // The video plane and floor are made with NewPrefab rather than Root, so they are not
            // in roots and the loop below never activates them; they are handed over as prefabs.
            GameObject videoPlane = EngineHost.NewPrefab("VideoPlane");
            videoPlane.AddComponent<MeshRenderer>();
            videoPlane.AddComponent<MoviePlayer>();
            videoPlane.AddComponent<MoviePlayTrackControl>();
            GameObject floor = EngineHost.NewPrefab("Floor");
            floor.AddComponent<MeshRenderer>();

            GameControl control = game.GetComponent<GameControl>();
            control.videoGameObject = videoPlane;
            control.m_Light = lights;
            control.m_NoCameraBg = noCameraBg;
            control.yaoyiyaoUI = yaoyiyaoUI;
            control.ScanUI = scanUI;
            control.bottomView = bottomView;
            control.cameraShowMat = new Material(Shader.Find("CameraShow"));
            control.RecWordTipUIGM = recWordTipUI.GetComponent<UITipRecWordControl>();
            game.GetComponent<DrawBookControl>().floorPref = floor;
            game.GetComponent<SoundControl>().sounds = soundSources;
            game.GetComponent<ModelClickControlForProduct>().uiCamera = uiCamera;
            MXRSDKFunction sdk = game.GetComponent<MXRSDKFunction>();
            // Both markers point to the same scan line object.
            sdk.DrawBookMarker = scanLine;
            sdk.CustomBooksMarker = scanLine;

            // The parts run after GameControl's fields are set and before anything is active.
            // Roots they make with Root are appended after GameControl, so the loop activates them
            // after the controllers.
            AddCustomBooks(game);
            AddCustomBookModels(game);
            AddModelViewing(game);
            AddBookTypes(game);
            AddPanorama(game);
            AddCourseware(game);

            // Activated in order, as the engine loads a scene: the camera first, the controllers last.
            foreach (GameObject root in roots)
            {
                root.SetActive(true);
            }
            // The loop turned this on, and it is hidden again so the scene starts without the
            // no-camera background.
            noCameraBg.SetActive(false);
            EngineHost.Step();
        }

        // Where each part of the program adds the scene objects and inspector fields only it
        // needs, each in its own file (Scene.<Part>.cs); they run before the scene is activated.
        static partial void AddCustomBooks(GameObject game);
        static partial void AddCustomBookModels(GameObject game);
        static partial void AddModelViewing(GameObject game);
        static partial void AddBookTypes(GameObject game);
        static partial void AddPanorama(GameObject game);
        static partial void AddCourseware(GameObject game);

        /// <summary>
        /// Every root object, in the order Root made it. This list is the activation order in
        /// Build, and the parts find roots in it by name, such as WordUIBtn and NewCourseWareBook.
        /// </summary>
        static readonly List<GameObject> roots = new List<GameObject>();
        /// <summary>
        /// Set in Build and read by AddModelViewing, which hangs the tip badge under the camera.
        /// </summary>
        static GameObject mainCamera;

        /// <summary>The courseware page, under the player, with the child paths HomePageControl reads.</summary>
        static void BuildHomePage(GameObject book)
        {
            GameObject page = Child(book, "NewCourseWarePage", typeof(RectTransform));
            GameObject vertical = Child(page, "HomePage_Vertical", typeof(RectTransform));
            GameObject panel = Child(vertical, "Panel_Knowledge", typeof(RectTransform), typeof(UIMoveControl));
            Child(panel, "Btn_Open/Mask/Image", typeof(Image));
            GameObject grid = Child(panel, "Grid", typeof(RectTransform));
            GameObject horizontal = Child(page, "HomePage_Horizontal", typeof(RectTransform));
            GameObject panelH = Child(horizontal, "Panel_Knowledge_horizontal", typeof(RectTransform), typeof(UIMoveControl));
            Child(panelH, "Btn_Open/Mask/Image", typeof(Image));
            Child(panelH, "Text_Tile/Text", typeof(Text));
            GameObject scroll = Child(panelH, "Scroll", typeof(RectTransform), typeof(ScrollRect));
            GameObject gridH = Child(scroll, "Grid", typeof(RectTransform));
            // The horizontal layout starts hidden, so only the vertical one is shown at first.
            horizontal.SetActive(false);
            GameObject mask = Child(page, "Mask", typeof(Image));

            // One button prefab serves both the vertical and the horizontal grid.
            GameObject button = EngineHost.NewPrefab("KnowledgeButton");
            button.AddComponent<RectTransform>();
            Child(button, "BG/Image", typeof(Image));
            Child(button, "BG/BG_State", typeof(Image));
            Child(button, "Play", typeof(Image));
            GameObject linkPoint = EngineHost.NewPrefab("LinkPoint");
            linkPoint.AddComponent<MeshRenderer>();

            HomePageControl home = page.AddComponent<HomePageControl>();
            home.m_MaskObj = mask;
            home.m_LinkPointPrefab = linkPoint;
            // These fields are private, so they are set by name; a name with no such field makes
            // GetField return null and the call throws.
            Set(home, "knowledge_Grid", grid.transform);
            Set(home, "knowledge_Grid_horizontal", gridH.transform);
            Set(home, "knowledgePreab", button);
            Set(home, "knowledgePreab_horizontal", button);
            // One blank 2x2 sprite is shared by all four sprite fields.
            Sprite blank = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            foreach (string sprite in new[] { "spr_BG_Play", "spr_BG_Pause", "spr_Btn_Play", "spr_Btn_Pause" })
            {
                Set(home, sprite, blank);
            }
        }

        /// <summary>A blank sound of that length: a silent WAV file in the temporary folder, loaded as the engine loads clips.</summary>
        static AudioClip BlankClip(string name, float seconds)
        {
            // At 8-bit mono, each sample is one byte.
            const int rate = 8000;
            // The cast truncates: 1 second gives 8000 samples, 0.5 gives 4000.
            int samples = (int)(rate * seconds);
            // The file is named by its sample count, so clips of the same length share one file;
            // the name argument only names the returned clip.
            string path = Path.Combine(Path.GetTempPath(), "blank-" + samples + ".wav");
            // An existing file of that length is reused as it is.
            if (!File.Exists(path))
            {
                using (BinaryWriter wav = new BinaryWriter(File.Create(path)))
                {
                    wav.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                    // RIFF chunk size: the 36 header bytes that follow this field plus the data,
                    // so 8036 for 8000 samples.
                    wav.Write(36 + samples);
                    wav.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                    // The fmt chunk has 16 bytes: format 1 (PCM), 1 channel, the sample rate, a
                    // byte rate equal to the rate (1 channel times 1 byte), block align 1 and 8
                    // bits a sample.
                    wav.Write(16);
                    wav.Write((short)1);
                    wav.Write((short)1);
                    wav.Write(rate);
                    wav.Write(rate);
                    wav.Write((short)1);
                    wav.Write((short)8);
                    wav.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                    wav.Write(samples);
                    // In unsigned 8-bit PCM, 128 is the midpoint, which is silence.
                    wav.Write(Enumerable.Repeat((byte)128, samples).ToArray());
                }
            }
            // The clip is loaded through WWW from the file path, the way the engine loads clips.
            AudioClip clip = new WWW(path).audioClip;
            clip.name = name;
            return clip;
        }

        /// <summary>A root object, inactive until the whole scene is built.</summary>
        internal static GameObject Root(string name, params Type[] components)
        {
            GameObject go = new GameObject(name);
            // The object is made inactive before its components are added, so their Awake waits
            // until Build activates the roots in order.
            go.SetActive(false);
            roots.Add(go);
            foreach (Type type in components)
            {
                go.AddComponent(type);
            }
            return go;
        }

        /// <summary>A child at a '/' path under <paramref name="parent"/>; missing steps are made.</summary>
        internal static GameObject Child(GameObject parent, string path, params Type[] components)
        {
            Transform at = parent.transform;
            // Each '/' step is one level, and steps that already exist are reused. For example,
            // AddCourseware's "HomePage_Vertical/Panel_Knowledge/Tip" finds the panel
            // BuildHomePage made and adds only Tip.
            foreach (string name in path.Split('/'))
            {
                Transform next = at.Find(name);
                if (next == null)
                {
                    next = new GameObject(name).transform;
                    // With worldPositionStays false the new child keeps its zero local position,
                    // so it sits at its parent's place.
                    next.SetParent(at, false);
                }
                at = next;
            }
            foreach (Type type in components)
            {
                // Components go only on the last step of the path.
                at.gameObject.AddComponent(type);
            }
            return at.gameObject;
        }

        /// <summary>Sets a serialized private inspector field, as the scene file would.</summary>
        internal static void Set(object target, string field, object value)
        {
            // Public fields are matched too, so the same call works whether the field is public or
            // private.
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
        }
    }
}
