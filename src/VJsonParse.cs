using UnityEngine;

/// <summary>
/// Reads a custom package's JSON data: each page's "CustomButton" buttons and what a tapped one
/// opens.
/// </summary>
public class VJsonParse : MonoBehaviour
{
    public void ReadCustomMarkerTrackingButtons(string bookName, int markerIndex)
    {
    }

    public void ReadCustomButtonURL(int type, string url, Vector3 position, bool isMoreButton)
    {
    }
}
