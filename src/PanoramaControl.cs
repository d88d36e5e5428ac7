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

    public void getAllLockedBtnList(string json)
    {
    }

    public void InitPanoSphere(string buttonName)
    {
    }

    public void ShowPanoramaEvent(string bookName)
    {
    }

    public void PanoramaBookResetParameter()
    {
    }

    public void addUnLockedBtnToList(string id)
    {
    }

    public void closeAllBtn()
    {
    }

    public void openAllBtn()
    {
    }

    public string getUIRootPath()
    {
        return string.Empty;
    }
}
