using UnityEngine;

/// <summary>
/// A knowledge-point button of the courseware home page, linked to a point on the model, where it
/// puts a link marker.
/// </summary>
public class KnowledgePointBtn : MonoBehaviour
{
    /// <summary>
    /// Scale of the button when clicked.
    /// </summary>
    public Vector3 m_Rate;

    private GameObject m_LinkModel;

    /// <summary>
    /// Takes the button's scale as its click scale and, when the button has a model point, puts
    /// a copy of the link marker on it, named "LinkPoint" plus the button's index.
    /// </summary>
    public void Init(Transform modelTrans, GameObject linkPointPrefab, int index, int count, Transform actorTrans)
    {
        m_Rate = transform.localScale;
        if (modelTrans != null && linkPointPrefab != null)
        {
            m_LinkModel = Instantiate(linkPointPrefab, modelTrans);
            m_LinkModel.name = "LinkPoint" + index;
        }
    }

    public void ShowOrHideLinkModel(bool isShow)
    {
        if (m_LinkModel != null)
        {
            m_LinkModel.SetActive(isShow);
        }
    }
}
