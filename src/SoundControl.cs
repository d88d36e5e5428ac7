using System.Collections;
using UnityEngine;

/// <summary>
/// Plays and stops the player's indexed sound clips and the button animations that go with them.
/// </summary>
public class SoundControl : MonoBehaviour
{
    /// <summary>
    /// The player's sounds by index (5 is the page-found cue, 6 to 9 the scan tips).
    /// </summary>
    public AudioSource[] sounds = new AudioSource[0];

    /// <summary>
    /// Sets the volume of every sound of a model (0 mutes it while its page is lost).
    /// </summary>
    public static void setSoundVolumeByModel(GameObject model, float volume)
    {
        foreach (AudioSource audio in model.GetComponentsInChildren<AudioSource>(true))
        {
            audio.volume = volume;
        }
    }

    public void soundPlayByIndex(int index)
    {
        sounds[index].Play();
    }

    public void soundStopByIndex(int index)
    {
        sounds[index].Stop();
    }

    /// <summary>
    /// Stops the buttons' jumping in turn and lets only the button at that place under LoadModel jump.
    /// </summary>
    public void PlayBtnAninationSingle(int index)
    {
        GameGlobal.m_onlineButtonController.Stop();
        PlayBtnAninationIndex(index, 0);
    }

    /// <summary>
    /// Lets the button at that place under LoadModel jump after <paramref name="delay"/> seconds.
    /// </summary>
    public void PlayBtnAninationIndex(int index, int delay)
    {
        StartCoroutine(Jump(index, delay));
    }

    IEnumerator Jump(int index, int delay)
    {
        yield return new WaitForSeconds(delay);
        Transform loadModel = GameObject.Find("LoadModel").transform;
        if (index >= 0 && index < loadModel.childCount)
        {
            Animation animation = loadModel.GetChild(index).GetComponent<Animation>();
            if (animation != null)
            {
                animation.Play();
            }
        }
    }
}
