using UnityEngine;

/// <summary>
/// Plays the actions of the buttons placed on a courseware model.
/// </summary>
public class ModelBtnActPlayer : MonoBehaviour
{
    public void Reset()
    {
    }
}
