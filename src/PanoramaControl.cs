using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs panorama books: the panorama sphere, its buttons (locked ones included) and the safety UI
/// textures kept for the session.
/// </summary>
public class PanoramaControl : MonoBehaviour
{
    public string bookID = string.Empty;
    public bool isLoadedSafetyUI;
    public Texture[] tempZongjieUI;

    /// <summary>
    /// The sphere the panorama image is shown inside (MeshRenderer) and a button on it
    /// (MeshRenderer, BoxCollider).
    /// </summary>
    public GameObject spherePrefab;
    public GameObject buttonPrefab;

    /// <summary>
    /// The host's list of unlocked buttons: {"unlocked":["Safety1"]}.
    /// </summary>
    [System.Serializable]
    private class UnlockedList
    {
        public List<string> unlocked;
    }

    private readonly List<string> unLockedBtnList = new List<string>();
    private readonly List<SceneData> scenes = new List<SceneData>();
    private readonly List<GameObject> buttons = new List<GameObject>();
    private GameObject sphere;
    private InfoData info;
    private string buttonName;
    private Vector3 cameraPosition;

    void OnEnable()
    {
        FingerGestures.OnFingerTap += OnFingerTap;
    }

    void OnDisable()
    {
        FingerGestures.OnFingerTap -= OnFingerTap;
    }

    /// <summary>
    /// Takes the host's unlocked buttons (MsgGetSecurityBookLockedBtn); none when it sent nothing.
    /// </summary>
    public void getAllLockedBtnList(string json)
    {
        unLockedBtnList.Clear();
        if (!string.IsNullOrEmpty(json))
        {
            unLockedBtnList.AddRange(PointControl.Each(JsonUtility.FromJson<UnlockedList>(json).unlocked));
        }
    }

    /// <summary>
    /// Makes the sphere (once, at (0, 25, 0), with the camera moved to its centre) and shows the
    /// panorama image of that button inside it.
    /// </summary>
    public void InitPanoSphere(string buttonName)
    {
        this.buttonName = buttonName;
        if (sphere == null)
        {
            cameraPosition = Camera.main.transform.position;
            sphere = Instantiate(spherePrefab);
            sphere.name = spherePrefab.name;
            sphere.transform.position = new Vector3(0, 25, 0);
        }
        Camera.main.transform.position = sphere.transform.position;
        info = PointControl.ReadInfoData(bookID, buttonName);
        if (info != null)
        {
            StartCoroutine(PointControl.LoadTexture(bookID, info.imageName, sphere.GetComponent<Renderer>()));
        }
    }

    /// <summary>
    /// Shows the button set by InitPanoSphere: its points and its buttons to other buttons.
    /// </summary>
    public void ShowPanoramaEvent(string bookName)
    {
        GameGlobal.m_pointControl.bookID = bookName;
        GameGlobal.m_pointControl.ReadButtonURL(buttonName);
        DestroyButtons();
        if (info == null)
        {
            return;
        }
        foreach (SceneData scene in PointControl.Each(info.scenes))
        {
            GameObject button = Instantiate(buttonPrefab, sphere.transform);
            button.name = scene.sceneButton;
            button.transform.localPosition = scene.scenePos;
            button.transform.LookAt(sphere.transform.position);
            if (scene.sceneScale != Vector3.zero)
            {
                button.transform.localScale = scene.sceneScale;
            }
            scenes.Add(scene);
            buttons.Add(button);
            StartCoroutine(LoadButton(button, scene));
        }
    }

    /// <summary>
    /// Leaves the panorama: points, buttons and sphere go, the camera goes back.
    /// </summary>
    public void PanoramaBookResetParameter()
    {
        StopAllCoroutines();
        GameGlobal.isPanoMode = false;
        GameGlobal.m_pointControl.resetPara();
        DestroyButtons();
        if (sphere != null)
        {
            Destroy(sphere);
            sphere = null;
            Camera.main.transform.position = cameraPosition;
        }
        info = null;
        unLockedBtnList.Clear();
    }

    /// <summary>
    /// Unlocks a button (a played safety model): the host writes it down and its button opens.
    /// </summary>
    public void addUnLockedBtnToList(string id)
    {
        if (string.IsNullOrEmpty(id) || unLockedBtnList.Contains(id))
        {
            return;
        }
        unLockedBtnList.Add(id);
        GameInteraction.MsgWirteSecurityBookLockBtnName(id);
        for (int i = 0; i < buttons.Count; i++)
        {
            ShowLock(i);
        }
    }

    public void closeAllBtn()
    {
        foreach (GameObject button in buttons)
        {
            button.SetActive(false);
        }
    }

    public void openAllBtn()
    {
        foreach (GameObject button in buttons)
        {
            button.SetActive(true);
        }
    }

    /// <summary>
    /// The folder of the safety model's UI textures (zongjie/, choose/) in the points' book.
    /// </summary>
    public string getUIRootPath()
    {
        return VXMLParse.BookFolder(GameGlobal.m_pointControl.bookID) + "SecurityUI";
    }

    /// <summary>
    /// True for a button or point the host or a played model has unlocked.
    /// </summary>
    public bool IsUnlocked(string id)
    {
        return unLockedBtnList.Contains(id);
    }

    /// <summary>
    /// The sphere, or null outside a panorama book.
    /// </summary>
    public Transform SphereTransform()
    {
        return sphere == null ? null : sphere.transform;
    }

    /// <summary>
    /// A button with an undone image is locked until its pointName is unlocked: it shows that image
    /// and takes no taps; otherwise it shows its done image.
    /// </summary>
    void ShowLock(int index)
    {
        SceneData scene = scenes[index];
        bool locked = !string.IsNullOrEmpty(scene.undone_image) && !IsUnlocked(scene.pointName);
        buttons[index].GetComponent<Renderer>().material.mainTexture = scene.textureList[locked ? 0 : 1];
        buttons[index].GetComponent<Collider>().enabled = !locked;
    }

    /// <summary>
    /// Loads the button's undone and done images into its textureList, then shows its lock.
    /// </summary>
    IEnumerator LoadButton(GameObject button, SceneData scene)
    {
        scene.textureList = new Texture[2];
        Renderer renderer = button.GetComponent<Renderer>();
        yield return StartCoroutine(PointControl.LoadTexture(bookID, scene.undone_image, renderer));
        scene.textureList[0] = renderer.material.mainTexture;
        yield return StartCoroutine(PointControl.LoadTexture(bookID, scene.done_image, renderer));
        scene.textureList[1] = renderer.material.mainTexture;
        if (buttons.Contains(button))
        {
            ShowLock(buttons.IndexOf(button));
        }
    }

    void DestroyButtons()
    {
        foreach (GameObject button in buttons)
        {
            Destroy(button);
        }
        buttons.Clear();
        scenes.Clear();
    }

    /// <summary>
    /// A tapped open button shows its panorama.
    /// </summary>
    void OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        GameObject picked = GameGlobal.m_modelclickcontrolforproduct.PickObject(fingerPos);
        if (picked != null && buttons.Contains(picked))
        {
            InitPanoSphere(picked.name);
            ShowPanoramaEvent(bookID);
        }
    }
}
