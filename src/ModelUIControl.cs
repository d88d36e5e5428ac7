using UnityEngine;

/// <summary>
/// The hint shown over a model in recognition books: a ModelUITipControl badge that turns with
/// the camera. A tap beside the model shows it; touching, zooming or waiting hides it.
/// </summary>
public class ModelUIControl : MonoBehaviour
{
    public static ModelUIControl Instance;

    public ModelUITipControl uiTip;

    void Awake()
    {
        Instance = this;
    }

    public void showUITip()
    {
        uiTip.gameObject.SetActive(true);
    }

    public void hideUITip()
    {
        uiTip.gameObject.SetActive(false);
    }
}
