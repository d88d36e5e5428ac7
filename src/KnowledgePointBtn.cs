using UnityEngine;

/// <summary>
/// A knowledge-point button of the courseware home page, linked to a point on the model.
/// </summary>
public class KnowledgePointBtn : MonoBehaviour
{
    /// <summary>
    /// Scale of the button when clicked.
    /// </summary>
    public Vector3 m_Rate;

    public void Init(Transform modelTrans, GameObject linkPointPrefab, int index, int count, Transform actorTrans)
    {
    }

    public void ShowOrHideLinkModel(bool isShow)
    {
    }
}
