using UnityEngine;

/// <summary>
/// Destroys the object it is added to.
/// </summary>
public class DestroyGameObject : MonoBehaviour
{
    public void DestroyObj()
    {
        Destroy(gameObject);
    }
}
