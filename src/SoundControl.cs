using UnityEngine;

/// <summary>
/// Plays and stops the player's indexed sound clips and the button animations that go with them.
/// </summary>
public class SoundControl : MonoBehaviour
{
    public static void setSoundVolumeByModel(GameObject model, float volume)
    {
    }

    public void soundPlayByIndex(int index)
    {
    }

    public void soundStopByIndex(int index)
    {
    }

    public void PlayBtnAninationSingle(int index)
    {
    }

    public void PlayBtnAninationIndex(int index, int n)
    {
    }
}
