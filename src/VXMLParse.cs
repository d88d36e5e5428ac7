using UnityEngine;

/// <summary>
/// Reads the book's XML data file: the book type and template, the marker images handed to the
/// tracker, and each page's "OnLineButton" buttons and what a tapped button opens.
/// </summary>
public class VXMLParse : MonoBehaviour
{
    public string currentModelID = string.Empty;

    /// <summary>
    /// Sets the book type and template value on GameControl.
    /// </summary>
    public void ReadMarkerTrackingMode(string bookName)
    {
    }

    public void ReadMarkerPath(string bookName)
    {
    }

    public void ReadMarkerPathForRecWordCard(string bookName)
    {
    }

    public void ReadMagicMirrorPath(string bookName)
    {
    }

    /// <summary>
    /// Builds the buttons of that page.
    /// </summary>
    public void ReadMarkerTrackingButtons(int markerIndex)
    {
    }

    public void ReadSameMarkerButton(int markerIndex)
    {
    }

    /// <summary>
    /// A tapped button: model buttons (type 2) go to GameControl.OnLineModelButtonClickEvent, the
    /// others to OnLineButtonClickEvent.
    /// </summary>
    public void ReadButtonURL(int type, string url, Vector3 position, bool isMoreButton)
    {
    }

    public void OnLineButtonClickEventTemp()
    {
    }

    public string GetMarkerIdName(int markerId)
    {
        return string.Empty;
    }

    public string ReadDrawBookModelPathTempFromXML(string markerIdName)
    {
        return string.Empty;
    }

    public void ReadModeo()
    {
    }

    public void NewTouchEvent(string colliderName)
    {
    }

    public void TouchModelColliderEvent(string colliderName)
    {
    }
}
