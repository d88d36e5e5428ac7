using UnityEngine;

/// <summary>
/// Turns the camera background plane and NFT recognition on and off.
/// </summary>
public class VideoPlaneControl : MonoBehaviour
{
    public static VideoPlaneControl Instance;

    public bool m_needCloseBg;

    void Awake()
    {
        Instance = this;
    }

    public void openVideoPlaneFunc()
    {
    }

    public void closeVideoPlaneFunc()
    {
    }

    public void openNFTFunc()
    {
    }

    public void closeNFTFunc()
    {
    }

    public void openOrCloseBg()
    {
    }

    public void openOrCloseNFT()
    {
    }
}
