using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a 4D model away from the page (book models, previews, scanned previews and little games)
/// and handles its buttons and touches.
/// </summary>
public class FourDExperienceControl : MonoBehaviour
{
    public DreamBookModes dreamBookMode;
    public bool canShake;

    private GameObject fourDModelGameObject;

    public GameObject getFourDModelGameObject
    {
        get
        {
            return fourDModelGameObject;
        }
    }

    /// <summary>
    /// The button group last clicked.
    /// </summary>
    public Transform getModelTran4Me { get; private set; }

    public IEnumerator ShowFourDModelDetail(string path)
    {
        yield break;
    }

    public IEnumerator ShowPreviewFourDModelDetail(string path)
    {
        yield break;
    }

    public IEnumerator IShowQrCodeScanningPreviewModel(string path)
    {
        yield break;
    }

    public IEnumerator LoadLittleGame(string path)
    {
        yield break;
    }

    public IEnumerator resetModel()
    {
        yield break;
    }

    public void DestroyFourDModelEvent()
    {
    }

    public void FourDExperienceResetParameter()
    {
    }

    public void ModelBtnLeftClickEvent(GameObject buttonGroupRoot)
    {
    }

    public void ModelButtonColliderController(string buttonGroup)
    {
    }

    public void TouchModelColliderEventFourDExperience(string colliderName)
    {
    }
}
