using UnityEngine;

/// <summary>
/// Places a model for free 4D viewing from its SetModelTransform and keeps it there. A model on
/// the page leaves it (it has no parent while free); while islookTransformPos is set it keeps its
/// place in front of the turning camera.
/// </summary>
public class FourDExperienceModelControl : MonoBehaviour
{
    public bool islookTransformPos;

    private SetModelTransform setting;
    private Vector3 initialScale;

    void Awake()
    {
        setting = GetComponent<SetModelTransform>();
        if (setting == null)
        {
            setting = gameObject.AddComponent<SetModelTransform>();
        }
        initialScale = transform.lossyScale;
    }

    void LateUpdate()
    {
        if (islookTransformPos)
        {
            PlacePos();
        }
    }

    /// <summary>
    /// Free of the page at its 4D pose and first scale.
    /// </summary>
    public void InitModelTransformRotAndScale()
    {
        LeavePage();
        transform.localScale = initialScale;
        InitModelTransformRot();
        PlacePos();
    }

    public void InitModelTransformRot()
    {
        transform.rotation = ViewBasis(Camera.main.transform) * Quaternion.Euler(setting.rot);
    }

    public void StopUpdateModelTransformPos()
    {
        islookTransformPos = false;
    }

    /// <summary>
    /// Without gyro the camera stands still: the model stays where the page showed it, and that
    /// pose becomes its 4D pose.
    /// </summary>
    public void ARToFourDExperience()
    {
        LeavePage();
        Transform cam = Camera.main.transform;
        Quaternion basis = Quaternion.Inverse(ViewBasis(cam));
        setting.pos = basis * (transform.position - cam.position);
        setting.rot = (basis * transform.rotation).eulerAngles;
    }

    /// <summary>
    /// A model on the tracked page (under ModelNode) leaves it; any other parent, such as a
    /// courseware's content root, keeps it.
    /// </summary>
    private void LeavePage()
    {
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            if (t.name == "ModelNode")
            {
                transform.SetParent(null);
                return;
            }
        }
    }

    private void PlacePos()
    {
        Transform cam = Camera.main.transform;
        transform.position = cam.position + ViewBasis(cam) * setting.pos;
    }

    /// <summary>
    /// What the 4D pose is relative to: the camera's level heading with gyro, else the camera.
    /// </summary>
    private Quaternion ViewBasis(Transform cam)
    {
        return setting.setIsSupportGyro ? Quaternion.Euler(0, cam.eulerAngles.y, 0) : cam.rotation;
    }
}
