using UnityEngine;

/// <summary>
/// On the GameControl object: builds the points (audio, image, video, model) of a panorama button
/// from its data.
/// </summary>
public class PointControl : MonoBehaviour
{
    public string bookID = string.Empty;

    public void ReadButtonURL(string url)
    {
    }

    public void resetPara()
    {
    }
}
