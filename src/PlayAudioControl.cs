using UnityEngine;

/// <summary>
/// Plays the audio of a model button.
/// </summary>
public class PlayAudioControl : MonoBehaviour
{
    public void PlayAudioEvent()
    {
    }
}
