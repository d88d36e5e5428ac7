using UnityEngine;

/// <summary>
/// The aim frame of recognition cards: its picture by index (-1 hides it) and its audio animation.
/// </summary>
public class RenZhiKaAimAtControl : MonoBehaviour
{
    public static RenZhiKaAimAtControl instance;

    void Awake()
    {
        instance = this;
    }

    public void SetAimAtUITex(int index)
    {
    }

    public void PlayAudioAnimation(int index)
    {
    }
}
