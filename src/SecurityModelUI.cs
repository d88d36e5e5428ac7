using UnityEngine;

/// <summary>
/// One choice button of the safety-education model.
/// </summary>
public class SecurityModelUI : MonoBehaviour
{
    public Renderer MeshRenderer;
}
