using UnityEngine;

/// <summary>
/// The guide overlay of recognition books, shown while enabled; prompt type "1" switches it to its
/// other texts.
/// </summary>
public class UITipRecWordControl : MonoBehaviour
{
    public Texture otherTips;

    void OnEnable()
    {
        GetComponent<Renderer>().enabled = true;
    }

    void OnDisable()
    {
        GetComponent<Renderer>().enabled = false;
    }

    public void ChangeRecWordUITips()
    {
        GetComponent<Renderer>().material.mainTexture = otherTips;
    }
}
