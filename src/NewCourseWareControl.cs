using UnityEngine;
using System.Collections;
using System.IO;
using KeJian.Data;
using KeJian.Manager;
using QuaneLor;

/// <summary>
/// Loads and runs the new 4D coursewares, templates and previews; it hands the loaded data to
/// GameManager.InitAllAssets and Init_Model.
/// </summary>
public class NewCourseWareControl : MonoBehaviour
{
    /// <summary>
    /// The model bundle inside a courseware folder; the data files lie beside the bundle.
    /// </summary>
    private const string BundlePath = "/NMLBundle/NmlBundle.unity3d";

    public NewCourseWareModes courseWareMode;
    public string BookName = string.Empty;

    /// <summary>
    /// The folder of the courseware being loaded, with a trailing '/'.
    /// </summary>
    private string m_Folder;

    public void GetBookName(string bookName)
    {
        BookName = bookName;
    }

    /// <summary>
    /// Loads the courseware in the folder <paramref name="path"/>, or the bundle file
    /// <paramref name="path"/> itself with its data beside it; the common folder's
    /// preprocess data has been read by then.
    /// </summary>
    public IEnumerator LoadNewCourseWareModel(string path, string commonPath)
    {
        string bundle = File.Exists(path) ? path : path + BundlePath;
        yield return StartCoroutine(LoadPreviewModel("file://" + bundle));
    }

    /// <summary>
    /// Loads the model bundle at the URL and the data files beside it, makes the actor (under a
    /// "TwoStageNode" root in the two-stage mode; the joystick template brings "Joystick_Template"
    /// and the host's start-game button) and starts the player on it. A missing bundle tells the
    /// host MsgMissingResources.
    /// </summary>
    public IEnumerator LoadPreviewModel(string path)
    {
        CustomWWW loader = new CustomWWW(path);
        yield return loader.www;
        if (loader.error != null)
        {
            Debug.Log("==LoadPreviewModel error==" + loader.error);
            GameInteraction.MsgMissingResources();
            loader.Dispose();
            yield break;
        }
        GameObject fbx = (GameObject)loader.www.assetBundle.mainAsset;
        loader.Dispose();
        m_Folder = Path.GetDirectoryName(path.Replace("file://", string.Empty)) + "/";

        UIButtonData.Data[] uiBtnDatas = DataText.Lines(Read("UIButtons.txt"), UIButtonData.Data.Convert);
        foreach (UIButtonData.Data data in uiBtnDatas)
        {
            data.m_BtnImage = LoadSprite(data.m_BtnImageName);
        }
        UIImageData[] uiImageDatas = DataText.Lines(Read("Images.txt"), UIImageData.Convert);
        foreach (UIImageData data in uiImageDatas)
        {
            data.m_Image = LoadSprite(data.m_ImageName);
        }
        UIImageData_FrameAnim frameAnim = UIImageData_FrameAnim.Convert(Read("ImageFrames.txt").Trim());
        // A blank line converts to null: only the lines that convert are used.
        UIImageData_FrameAnim[] uiImageDatas_Frame = frameAnim == null ? new UIImageData_FrameAnim[0]
            : new[] { new UIImageData_FrameAnim(System.Array.FindAll(frameAnim.m_UIImages, data => data != null)) };
        foreach (UIImageData_FrameAnim frames in uiImageDatas_Frame)
        {
            foreach (UIImageData_FrameAnim.UIImage data in frames.m_UIImages)
            {
                data.m_Images = System.Array.ConvertAll(data.m_ImageNames, LoadSprite);
            }
        }

        AudioClipData.Data[] audioClipDatas = DataText.Lines(Read("Audio.txt"), AudioClipData.Data.Convert);
        AudioClip[] clips = new AudioClip[audioClipDatas.Length];
        yield return StartCoroutine(LoadClips(System.Array.ConvertAll(audioClipDatas, data => data.m_ClipName), clips));
        for (int i = 0; i < clips.Length; i++)
        {
            audioClipDatas[i].m_Clip = clips[i];
        }
        SoundClipData soundClipData = SoundClipData.Convert(Read("Sounds.txt"));
        yield return StartCoroutine(LoadClips(soundClipData.m_SoundNames, soundClipData.m_Sounds));
        if (soundClipData.m_BGMName.Length > 0)
        {
            AudioClip[] bgm = new AudioClip[1];
            yield return StartCoroutine(LoadClips(new[] { soundClipData.m_BGMName }, bgm));
            soundClipData.m_BGM = bgm[0];
        }

        // The resets before a load destroy the last actor at the end of the frame.
        yield return null;
        GameObject actor = GameObject.Find("Actor") ?? new GameObject("Actor", typeof(BaseActor));
        if (courseWareMode == NewCourseWareModes.TwoStageNode)
        {
            actor.transform.SetParent(new GameObject("TwoStageNode").transform, false);
        }
        else if (courseWareMode == NewCourseWareModes.JoystickTemplete)
        {
            new GameObject("Joystick_Template");
            GameInteraction.MsgShowBuiltInGameBtn();
        }

        Animator animator = fbx.GetComponent<Animator>();
        GameManager manager = GameManager._Instance;
        manager.InitSavedViews(null);
        manager.StartCoroutine(manager.InitAllAssets(fbx, animator != null ? animator.runtimeAnimatorController : null,
            ModelGroundData.Convert(Read("Ground.txt")), audioClipDatas, soundClipData, uiImageDatas, uiImageDatas_Frame,
            DataText.Lines(Read("Effects.txt"), BaseEffData.Convert), ActionData.Convert(Read("Actions.txt")),
            CameraViewData.Convert(Read("CameraViews.txt")), uiBtnDatas, ModelBtnDatas.Convert(Read("ModelButtons.txt")),
            ModelTagData.Convert(Read("Tags.txt")), ModelMirrorData.Convert(Read("Mirror.txt"))));
        manager.Init_Model(actor);
    }

    /// <summary>
    /// Clears the courseware shown: its actor with the model (and the two-stage root, the joystick
    /// template, pictures and word tags, as GameControl's resets do), the knowledge buttons, and
    /// the play speed back to 1x.
    /// </summary>
    public IEnumerator NewCourseWareBookResetParameter()
    {
        GameGlobal.m_gamecontrol.ResetJoystickGameData();
        GameGlobal.m_gamecontrol.ResetTwoStageNodeData();
        HomePageControl page = FindObjectOfType<HomePageControl>();
        if (page != null && page.knowledgeBtns != null)
        {
            foreach (GameObject button in page.knowledgeBtns)
            {
                Destroy(button);
            }
        }
        GameManager._Instance.resetSpeed();
        yield break;
    }

    /// <summary>
    /// Shows or hides the frosted glass ("Maoboli") of the courseware page.
    /// </summary>
    public void OpenOrClosemaoboli(bool isOpen)
    {
        GameManager._Instance.HomePageControl.transform.Find("Maoboli").gameObject.SetActive(isOpen);
    }

    /// <summary>
    /// Lets the user turn the model by hand again.
    /// </summary>
    public void SetModelRotateState()
    {
        GameManager._Instance.CLoseOrOpenShouShi(true);
    }

    /// <summary>
    /// "1" shows the question bank ("Tiku") of the courseware page, anything else hides it.
    /// </summary>
    public void ShowOrCloseTiku(string isShow)
    {
        GameManager._Instance.HomePageControl.transform.Find("Tiku").gameObject.SetActive(isShow == "1");
    }

    /// <summary>
    /// Starts the built-in joystick game of a joystick template: the host hides its start-game
    /// button and shows the joystick navigation. Other coursewares have no game.
    /// </summary>
    public void StartGame()
    {
        if (GameObject.Find("Joystick_Template") == null)
        {
            Debug.Log("==StartGame== no built-in game");
            return;
        }
        GameInteraction.MsgHideBuiltInGameBtn();
        GameInteraction.MsgIsJoystickGameModel(true);
        GameInteraction.ShowJoystickNavi();
    }

    /// <summary>
    /// The text of a data file of the courseware; a missing file is empty.
    /// </summary>
    private string Read(string file)
    {
        return File.Exists(m_Folder + file) ? File.ReadAllText(m_Folder + file) : string.Empty;
    }

    private Sprite LoadSprite(string file)
    {
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(File.ReadAllBytes(m_Folder + file));
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Loads the audio files named into <paramref name="clips"/>, in order.
    /// </summary>
    private IEnumerator LoadClips(string[] files, AudioClip[] clips)
    {
        for (int i = 0; i < files.Length; i++)
        {
            WWW www = new WWW("file://" + m_Folder + files[i]);
            yield return www;
            clips[i] = www.audioClip;
        }
    }
}
