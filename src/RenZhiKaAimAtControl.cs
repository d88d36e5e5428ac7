using UnityEngine;

/// <summary>
/// The aim frame of recognition cards: its picture by index (-1 hides it) and its audio animation.
/// </summary>
public class RenZhiKaAimAtControl : MonoBehaviour
{
    public static RenZhiKaAimAtControl instance;

    public Texture[] aimTextures = new Texture[0];

    /// <summary>
    /// The turning audio picture of the frame, if it has one.
    /// </summary>
    public UIAnimation audioAnimation;

    void Awake()
    {
        instance = this;
    }

    public void SetAimAtUITex(int index)
    {
        Renderer frame = GetComponent<Renderer>();
        frame.enabled = index >= 0;
        if (index >= 0 && index < aimTextures.Length)
        {
            frame.material.mainTexture = aimTextures[index];
        }
    }

    /// <summary>
    /// A positive index turns the audio picture; 0 or -1 stops it.
    /// </summary>
    public void PlayAudioAnimation(int index)
    {
        if (audioAnimation != null)
        {
            audioAnimation.enabled = index > 0;
        }
    }
}
