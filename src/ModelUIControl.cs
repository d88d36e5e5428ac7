using UnityEngine;

/// <summary>
/// The hint shown over a model in recognition books.
/// </summary>
public class ModelUIControl : MonoBehaviour
{
    public static ModelUIControl Instance;

    void Awake()
    {
        Instance = this;
    }

    public void showUITip()
    {
    }

    public void hideUITip()
    {
    }
}
