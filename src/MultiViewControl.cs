using UnityEngine;

/// <summary>
/// Counts a model's view points and tells the host how many there are. A view point is an object
/// of the model named "MultiView..." (for example MultiView1, MultiView2).
/// </summary>
public class MultiViewControl : MonoBehaviour
{
    public void ReadMultiViewObjectsCount()
    {
        int count = 0;
        foreach (Transform child in GetComponentsInChildren<Transform>(true))
        {
            if (child.name.StartsWith("MultiView"))
            {
                count++;
            }
        }
        GameInteraction.MsgShowMultiViewButton(count);
    }
}
