using UnityEngine;

/// <summary>
/// Counts a model's view points and tells the host how many there are.
/// </summary>
public class MultiViewControl : MonoBehaviour
{
    public void ReadMultiViewObjectsCount()
    {
    }
}
