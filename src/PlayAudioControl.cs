using UnityEngine;

/// <summary>
/// Plays the audio of a model button.
/// </summary>
public class PlayAudioControl : MonoBehaviour
{
    /// <summary>
    /// Plays this button's AudioSource from the start.
    /// </summary>
    public void PlayAudioEvent()
    {
        AudioSource audio = GetComponent<AudioSource>();
        if (audio != null)
        {
            audio.Stop();
            audio.Play();
        }
    }
}
