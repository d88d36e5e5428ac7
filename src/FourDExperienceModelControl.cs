using UnityEngine;

/// <summary>
/// Places a model for free 4D viewing from its SetModelTransform and keeps it there.
/// </summary>
public class FourDExperienceModelControl : MonoBehaviour
{
    public bool islookTransformPos;

    public void InitModelTransformRotAndScale()
    {
    }

    public void InitModelTransformRot()
    {
    }

    public void StopUpdateModelTransformPos()
    {
    }

    public void ARToFourDExperience()
    {
    }
}
