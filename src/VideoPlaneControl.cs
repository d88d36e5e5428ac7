using UnityEngine;

/// <summary>
/// Turns the camera background plane and NFT recognition on and off.
/// </summary>
public class VideoPlaneControl : MonoBehaviour
{
    public static VideoPlaneControl Instance;

    /// <summary>
    /// While set, showing a model closes the camera image and page tracking (openOrCloseBg,
    /// openOrCloseNFT) instead of opening them.
    /// </summary>
    public bool m_needCloseBg;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the camera image behind the scene.
    /// </summary>
    public void openVideoPlaneFunc()
    {
        GetComponent<Renderer>().enabled = true;
    }

    public void closeVideoPlaneFunc()
    {
        GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Turns page (natural-feature) tracking on.
    /// </summary>
    public void openNFTFunc()
    {
        Globals.TrackMgr.RunFrameTrack = true;
    }

    public void closeNFTFunc()
    {
        Globals.TrackMgr.RunFrameTrack = false;
    }

    public void openOrCloseBg()
    {
        if (m_needCloseBg)
        {
            closeVideoPlaneFunc();
        }
        else
        {
            openVideoPlaneFunc();
        }
    }

    public void openOrCloseNFT()
    {
        if (m_needCloseBg)
        {
            closeNFTFunc();
        }
        else
        {
            openNFTFunc();
        }
    }
}
