using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads a custom package's JSON data (custom.json in the book folder): each page's "CustomButton"
/// buttons and what a tapped one opens.
/// </summary>
public class VJsonParse : MonoBehaviour
{
    /// <summary>
    /// custom.json: {"pages":[{"page":0,"buttons":[{"id","type","url","image","x","y"}]}]}.
    /// </summary>
    [Serializable]
    public class CustomBook
    {
        public VXMLParse.Page[] pages = new VXMLParse.Page[0];
    }

    VXMLParse.Page shownPage;

    /// <summary>
    /// Builds the custom buttons of that page, when the book has a custom.json.
    /// </summary>
    public void ReadCustomMarkerTrackingButtons(string bookName, int markerIndex)
    {
        string path = VXMLParse.BookFolder(bookName) + "custom.json";
        shownPage = File.Exists(path) ? Array.Find(JsonUtility.FromJson<CustomBook>(File.ReadAllText(path)).pages, p => p.page == markerIndex) : null;
        if (shownPage != null)
        {
            GameGlobal.m_vxmlparse.BuildButtons(shownPage.buttons, "CustomButton");
        }
    }

    /// <summary>
    /// A tapped custom button goes the way of the book's own buttons.
    /// </summary>
    public void ReadCustomButtonURL(int type, string url, Vector3 position, bool isMoreButton)
    {
        GameGlobal.m_vxmlparse.Click(VXMLParse.Find(shownPage, url), type, url, position);
    }
}
