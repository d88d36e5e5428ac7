using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the book's XML data file (book.xml in the book folder): the book type and template, the
/// marker images handed to the tracker, and each page's "OnLineButton" buttons and what a tapped
/// button opens.
/// </summary>
public class VXMLParse : MonoBehaviour
{
    public string currentModelID = string.Empty;

    /// <summary>
    /// The page-button prefab: a BoxCollider and an Animation on the root, a child "Texture" with
    /// LoadOnLineButtonTexture and under it the audio record (tag "RecordButton", UIAnimation).
    /// </summary>
    public GameObject buttonPrefab;

    /// <summary>
    /// One button of a page, as written in book.xml or custom.json.
    /// </summary>
    [Serializable]
    public class Button
    {
        public string id;
        public int type;
        public string url;
        public string image;
        public float x;
        public float y;
        public float scale = 1f;
        public string loop;
        public string animation;
        public string store = "1";
        public string storePath = string.Empty;
        public ModelCollider[] colliders = new ModelCollider[0];
    }

    /// <summary>
    /// A touchable collider of a model button's model.
    /// </summary>
    [Serializable]
    public class ModelCollider
    {
        public string name;
        public string id;
    }

    /// <summary>
    /// One page: its marker index, folder name, marker image, drawing-book model and buttons.
    /// </summary>
    [Serializable]
    public class Page
    {
        public int page;
        public string name;
        public string marker;
        public string model;
        public Button[] buttons = new Button[0];
    }

    /// <summary>
    /// Button name prefixes by type, as ModelClickControlForProduct.TouchUpEvent reads them; type 11
    /// (games) shares the "games" prefix with type 7.
    /// </summary>
    static readonly string[] prefixes = { "video", "audio", "model", "links", "image", "3dvdo", "couwa", "games", "custo", "anima", "jsxfm", "games" };

    string bookName;
    Page[] pages = new Page[0];
    Page shownPage;

    /// <summary>
    /// The book's folder: appPath + defaultResourcePath + book id + "/".
    /// </summary>
    public static string BookFolder(string bookName)
    {
        return GameGlobal.appPath + GameGlobal.defaultResourcePath + bookName + "/";
    }

    /// <summary>
    /// Reads book.xml of that book into its pages; the root element, or null when the book has no
    /// data file (then it has no pages).
    /// </summary>
    XmlElement Load(string bookName)
    {
        this.bookName = bookName;
        pages = new Page[0];
        string path = BookFolder(bookName) + "book.xml";
        if (!File.Exists(path))
        {
            Debug.LogError("VXMLParse: no book data " + path);
            return null;
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        List<Page> list = new List<Page>();
        foreach (XmlElement p in doc.DocumentElement.GetElementsByTagName("page"))
        {
            List<Button> buttons = new List<Button>();
            foreach (XmlElement b in p.GetElementsByTagName("button"))
            {
                List<ModelCollider> colliders = new List<ModelCollider>();
                foreach (XmlElement c in b.GetElementsByTagName("collider"))
                {
                    colliders.Add(new ModelCollider { name = c.GetAttribute("name"), id = c.GetAttribute("id") });
                }
                buttons.Add(new Button
                {
                    id = b.GetAttribute("id"), type = Int(b, "type", -1), url = b.GetAttribute("url"),
                    image = b.GetAttribute("image"), x = Float(b, "x", 0), y = Float(b, "y", 0),
                    scale = Float(b, "scale", 1), loop = b.GetAttribute("loop"), animation = b.GetAttribute("animation"),
                    store = b.HasAttribute("store") ? b.GetAttribute("store") : "1", storePath = b.GetAttribute("storePath"),
                    colliders = colliders.ToArray(),
                });
            }
            list.Add(new Page { page = list.Count, name = p.GetAttribute("name"), marker = p.GetAttribute("marker"), model = p.GetAttribute("model"), buttons = buttons.ToArray() });
        }
        pages = list.ToArray();
        return doc.DocumentElement;
    }

    static int Int(XmlElement e, string attribute, int empty)
    {
        return e.HasAttribute(attribute) ? int.Parse(e.GetAttribute(attribute)) : empty;
    }

    static float Float(XmlElement e, string attribute, float empty)
    {
        return e.HasAttribute(attribute) ? float.Parse(e.GetAttribute(attribute), System.Globalization.CultureInfo.InvariantCulture) : empty;
    }

    /// <summary>
    /// Sets the book type (the book's mode attribute, CustomBooksMode when missing) and template
    /// value on GameControl and on every controller that keeps its own copy of the mode.
    /// </summary>
    public void ReadMarkerTrackingMode(string bookName)
    {
        XmlElement book = Load(bookName);
        DreamBookModes mode = DreamBookModes.CustomBooksMode;
        int template = 0;
        if (book != null)
        {
            if (book.HasAttribute("mode"))
            {
                mode = (DreamBookModes)Enum.Parse(typeof(DreamBookModes), book.GetAttribute("mode"));
            }
            template = Int(book, "template", 0);
        }
        GameGlobal.m_gamecontrol.dreamBookMode = GameGlobal.dreamBookModePub = mode;
        GameGlobal.m_gamecontrol.setTemplateModeValue = template;
        GameGlobal.m_mxrsdkfunction.dreamBookMode = mode;
        GameGlobal.m_drawbookcontrol.dreamBookMode = mode;
        GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = mode;
        GameGlobal.m_puzzlecontrol.dreamBookMode = mode;
        GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = mode;
        GameGlobal.m_baikebookcontrol.dreamBookMode = mode;
        GameGlobal.m_classschedulecontrol.dreamBookMode = mode;
        GameGlobal.m_fourdexperiencecontrol.dreamBookMode = mode;
        GameGlobal.m_wordrecognitioncontrol.dreamBookMode = mode;
        GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = mode;
    }

    /// <summary>
    /// Hands the pages' marker images, in page order, to the tracker for page tracking.
    /// </summary>
    public void ReadMarkerPath(string bookName)
    {
        GameGlobal.m_mxrsdkfunction.OnLineTrack(MarkerPaths(bookName), true);
    }

    /// <summary>
    /// Hands the recognition cards' images to the tracker without asking for page tracking.
    /// </summary>
    public void ReadMarkerPathForRecWordCard(string bookName)
    {
        GameGlobal.m_mxrsdkfunction.OnLineTrack(MarkerPaths(bookName), false);
    }

    /// <summary>
    /// Magic mirror books do no page tracking; their images are handed over like recognition cards.
    /// </summary>
    public void ReadMagicMirrorPath(string bookName)
    {
        ReadMarkerPathForRecWordCard(bookName);
    }

    string[] MarkerPaths(string bookName)
    {
        Load(bookName);
        Debug.Log("==page images of " + bookName + "==" + pages.Length);
        return Array.ConvertAll(pages, p => BookFolder(bookName) + p.marker);
    }

    /// <summary>
    /// Builds the buttons of that page.
    /// </summary>
    public void ReadMarkerTrackingButtons(int markerIndex)
    {
        shownPage = PageAt(markerIndex);
        BuildButtons(shownPage != null ? shownPage.buttons : new Button[0], "OnLineButton");
    }

    Page PageAt(int markerIndex)
    {
        return markerIndex >= 0 && markerIndex < pages.Length ? pages[markerIndex] : null;
    }

    /// <summary>
    /// The same page again: its buttons are kept and their jumps start over; they are built again
    /// if they are gone.
    /// </summary>
    public void ReadSameMarkerButton(int markerIndex)
    {
        if (GameObject.FindGameObjectsWithTag("OnLineButton").Length == 0)
        {
            ReadMarkerTrackingButtons(markerIndex);
            return;
        }
        shownPage = PageAt(markerIndex);
        GameGlobal.m_onlineButtonController.ResetPlay();
    }

    /// <summary>
    /// Puts the buttons under LoadModel, named by type prefix and address and tagged
    /// <paramref name="buttonTag"/>, gives each its picture and an OnlineButtonController entry,
    /// then orders them and lets them jump one after another. Notes whether the page has a single
    /// button and whether that is an audio button.
    /// </summary>
    public void BuildButtons(Button[] buttons, string buttonTag)
    {
        Transform loadModel = GameObject.Find("LoadModel").transform;
        foreach (Button b in buttons)
        {
            GameObject button = Instantiate(buttonPrefab, loadModel);
            button.name = prefixes[b.type] + b.url;
            button.tag = buttonTag;
            button.transform.localPosition = new Vector3(b.x, 0f, b.y);
            button.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
            OnlineButton entry = new OnlineButton(b.x, b.y, b.id, b.type, button);
            LoadOnLineButtonTexture texture = button.GetComponentInChildren<LoadOnLineButtonTexture>();
            texture.StartCoroutine(texture.LoadTexture(BookFolder(bookName) + b.image, b.type, entry));
            GameGlobal.m_onlineButtonController.Add(entry);
        }
        GameGlobal.m_onlineButtonController.Order();
        GameGlobal.m_onlineButtonController.Play();
        List<OnlineButton> list = OnlineButtonController.onlineButtonList;
        MXRSDKFunction.onlyHaveOneButton = list.Count == 1;
        GameGlobal.m_mxrsdkfunction.isOnlyAudioBtn = list.Count == 1 && list[0].GetButton().name.StartsWith(prefixes[1]);
    }

    /// <summary>
    /// A tapped button: model buttons (type 2) go to GameControl.OnLineModelButtonClickEvent, the
    /// others to OnLineButtonClickEvent.
    /// </summary>
    public void ReadButtonURL(int type, string url, Vector3 position, bool isMoreButton)
    {
        Click(Find(shownPage, url), type, url, position);
    }

    /// <summary>
    /// The button of that address on a shown page, or null.
    /// </summary>
    public static Button Find(Page page, string url)
    {
        return page == null ? null : Array.Find(page.buttons, b => b.url == url);
    }

    /// <summary>
    /// Sends a tapped button's click through GameControlForProduct with the type and id its data
    /// gives (the name's type when the data has no such button). Model paths are passed relative
    /// to the resource folder, as book id + "/" + address.
    /// </summary>
    public void Click(Button button, int type, string url, Vector3 position)
    {
        GameControlForProduct product = GameGlobal.m_gamecontrol.GetComponent<GameControlForProduct>();
        button = button ?? new Button { id = string.Empty, type = type, loop = "0", animation = string.Empty };
        if (button.type == 2)
        {
            product.OnLineModelButtonClickEvent(button.id, bookName + "/" + url, position, button.scale, button.loop, button.animation);
        }
        else
        {
            product.OnLineButtonClickEvent(button.type, button.id, url, position);
        }
    }

    /// <summary>
    /// Brings the page's buttons back (when the shown model is left or viewed on its own) and
    /// starts their jumps again.
    /// </summary>
    public void OnLineButtonClickEventTemp()
    {
        foreach (Transform child in GameObject.Find("LoadModel").transform)
        {
            if (child.CompareTag("OnLineButton") || child.CompareTag("CustomButton"))
            {
                child.gameObject.SetActive(true);
            }
        }
        GameGlobal.m_onlineButtonController.ResetPlay();
    }

    /// <summary>
    /// The folder name of that page, or "" when there is no such page.
    /// </summary>
    public string GetMarkerIdName(int markerId)
    {
        Page page = PageAt(markerId);
        return page != null ? page.name : string.Empty;
    }

    /// <summary>
    /// The drawing-book model path of the named page ("/page/model.fbx"), or "".
    /// </summary>
    public string ReadDrawBookModelPathTempFromXML(string markerIdName)
    {
        Page page = Array.Find(pages, p => p.name == markerIdName);
        return page != null ? page.model : string.Empty;
    }

    /// <summary>
    /// Copies the store type and path of the model button whose id is currentModelID to
    /// GameControl (ResStore_Type "2": downloaded).
    /// </summary>
    public void ReadModeo()
    {
        Button button = ButtonById(currentModelID);
        if (button != null)
        {
            GameGlobal.m_gamecontrol.ResStore_Type = button.store;
            GameGlobal.m_gamecontrol.ResStore_Path = button.storePath;
        }
    }

    Button ButtonById(string id)
    {
        foreach (Page page in pages)
        {
            Button button = Array.Find(page.buttons, b => b.id == id);
            if (button != null)
            {
                return button;
            }
        }
        return null;
    }

    /// <summary>
    /// A touched collider of the model given by currentModelID reaches the host with its id.
    /// </summary>
    public void NewTouchEvent(string colliderName)
    {
        SendColliderTouch(currentModelID, colliderName);
    }

    /// <summary>
    /// A touched collider of the model shown by the last model button reaches the host with its id.
    /// </summary>
    public void TouchModelColliderEvent(string colliderName)
    {
        SendColliderTouch(GameGlobal.m_gamecontrol.modelButtonId, colliderName);
    }

    void SendColliderTouch(string buttonId, string colliderName)
    {
        Button button = ButtonById(buttonId);
        ModelCollider collider = button != null ? Array.Find(button.colliders, c => c.name == colliderName) : null;
        if (collider != null)
        {
            GameGlobal.m_gamecontrol.ModelColliderTouchEvent(collider.id, collider.name);
        }
    }
}
