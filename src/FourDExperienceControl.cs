using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Shows a 4D model away from the page (book models, previews, scanned previews and little games)
/// and handles its buttons and touches. A path is absolute or relative to the books folder.
/// </summary>
public class FourDExperienceControl : MonoBehaviour
{
    public DreamBookModes dreamBookMode;
    /// <summary>
    /// Set while a 4D model is shown; GameControl.resetYaoyiyao acts only then.
    /// </summary>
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
        return LoadFourDModel(path, true);
    }

    /// <summary>
    /// By GameControl.previewType: "1" a model bundle, "2" a courseware folder, "3" a courseware file.
    /// </summary>
    public IEnumerator ShowPreviewFourDModelDetail(string path)
    {
        return GameGlobal.m_gamecontrol.previewType == "1" ? LoadFourDModel(path, true)
            : GameGlobal.m_NewCourseWareControl.LoadNewCourseWareModel(path, string.Empty);
    }

    public IEnumerator IShowQrCodeScanningPreviewModel(string path)
    {
        GameGlobal.m_gamecontrol.scanningPreviewModelpath = path;
        return LoadFourDModel(path, true);
    }

    /// <summary>
    /// A little game handles its own touches, so it gets no gesture control.
    /// </summary>
    public IEnumerator LoadLittleGame(string path)
    {
        return LoadFourDModel(path, false);
    }

    /// <summary>
    /// Puts the shown model back at its 4D pose and scale.
    /// </summary>
    public IEnumerator resetModel()
    {
        if (fourDModelGameObject != null)
        {
            fourDModelGameObject.GetComponent<FourDExperienceModelControl>().InitModelTransformRotAndScale();
        }
        yield return 1;
    }

    /// <summary>
    /// Frees the shown model and turns the camera back to its first view.
    /// </summary>
    public void DestroyFourDModelEvent()
    {
        if (fourDModelGameObject != null)
        {
            ModelOperate.Instance.DestroyModelMemory(fourDModelGameObject);
            fourDModelGameObject = null;
            Camera.main.GetComponent<GyroGameUpdate>().resumeCamera();
        }
        GameGlobal.canMove = false;
        canShake = false;
        getModelTran4Me = null;
    }

    public void FourDExperienceResetParameter()
    {
        DestroyFourDModelEvent();
    }

    /// <summary>
    /// A group clicked again changes nothing; another one becomes the open group and only its
    /// colliders answer touches.
    /// </summary>
    public void ModelBtnLeftClickEvent(GameObject buttonGroupRoot)
    {
        if (getModelTran4Me != buttonGroupRoot.transform)
        {
            getModelTran4Me = buttonGroupRoot.transform;
            ModelButtonColliderController(buttonGroupRoot.name);
        }
    }

    /// <summary>
    /// Turns on the colliders of the model under the object named buttonGroup and off the others;
    /// an empty name turns them all on.
    /// </summary>
    public void ModelButtonColliderController(string buttonGroup)
    {
        if (fourDModelGameObject != null)
        {
            ModelControl.modelCollidersSetGroup(fourDModelGameObject, buttonGroup);
        }
    }

    /// <summary>
    /// A touched collider of the shown model: to its touch-animation control when it has one,
    /// else to its MHS_TOUCHEVENT.
    /// </summary>
    public void TouchModelColliderEventFourDExperience(string colliderName)
    {
        if (GameGlobal.m_gamecontrol.CheckIfNewModelAnimationMode())
        {
            GameGlobal.m_gamecontrol.NewModelAnimationTouchEvent(colliderName);
        }
        else if (fourDModelGameObject != null && fourDModelGameObject.GetComponent<MHS_TOUCHEVENT>() != null)
        {
            fourDModelGameObject.GetComponent<MHS_TOUCHEVENT>().TouchModelEvent(colliderName);
        }
    }

    /// <summary>
    /// Loads the bundle, switches to gyro viewing and places the model free of the page, as the
    /// courseware player's Init_Model does: from its SetModelTransform, turned with gestures (mode 3
    /// and flat moves without gyro). A missing bundle is reported to the host.
    /// </summary>
    private IEnumerator LoadFourDModel(string path, bool withGestures)
    {
        string fullPath = Path.IsPathRooted(path) ? path : GameGlobal.appPath + GameGlobal.defaultResourcePath + path;
        DestroyFourDModelEvent();
        yield return StartCoroutine(ModelOperate.Instance.LoadUThreeDModel(fullPath));
        GameObject model = ModelOperate.Instance.modelGameObject;
        if (model == null)
        {
            GameInteraction.MsgMissingResources();
            yield break;
        }
        fourDModelGameObject = model;
        GameGlobal.m_mxrsdkfunction.SwitchToGyroTrackingMode();
        bool gyro = Camera.main.GetComponent<GyroGameUpdate>().gyroBool;
        model.transform.localScale = Vector3.one;
        FourDExperienceModelControl place = model.AddComponent<FourDExperienceModelControl>();
        model.GetComponent<SetModelTransform>().setIsSupportGyro = gyro;
        if (withGestures)
        {
            GestureControlForARGyro gesture = model.AddComponent<GestureControlForARGyro>();
            if (!gyro)
            {
                gesture.switchGestureMode(3);
                gesture.isNoGyroMove = true;
            }
        }
        place.InitModelTransformRotAndScale();
        GameGlobal.m_gamecontrol.setTouchModelRoot = model;
        GameGlobal.m_gamecontrol.AddModelAnimationControl();
        GameGlobal.canMove = true;
        canShake = true;
        GameInteraction.MsgRemoveModelLoadingView();
        if (withGestures)
        {
            StartCoroutine(GameGlobal.m_gamecontrol.ShowFingerUITip(model, true, true));
        }
    }
}
