/*
 * Finds the direct children of the scene object "LoadModel" whose names start with "Spine", then
 * destroys them or stops their animations or audio. A single lazily created instance serves
 * callers, and each call searches the scene again, so nothing is cached between calls.
 */
using UnityEngine;

/// <summary>
/// Keeps the Spine animations shown on a page (the objects under LoadModel whose name starts with
/// "Spine") and stops them and their audio.
/// </summary>
public class SpineAnimationHelper
{
    private static SpineAnimationHelper s_Instance;

    public static SpineAnimationHelper Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new SpineAnimationHelper();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Removes the page's Spine animations.
    /// </summary>
    public void ClearAll()
    {
        foreach (GameObject spine in Spines())
        {
            // Destroying items from a separate list avoids changing LoadModel's children while
            // they are being enumerated.
            Object.Destroy(spine);
        }
    }

    public void Stop()
    {
        foreach (GameObject spine in Spines())
        {
            // Without the includeInactive flag, animations on inactive children are skipped.
            foreach (Animation animation in spine.GetComponentsInChildren<Animation>())
            {
                animation.Stop();
            }
        }
    }

    public void StopSpineAnimaionAudio()
    {
        foreach (GameObject spine in Spines())
        {
            foreach (AudioSource audio in spine.GetComponentsInChildren<AudioSource>())
            {
                audio.Stop();
            }
        }
    }

    static System.Collections.Generic.List<GameObject> Spines()
    {
        var spines = new System.Collections.Generic.List<GameObject>();
        GameObject loadModel = GameObject.Find("LoadModel");
        // With no LoadModel in the scene the list is empty, so all three public methods do
        // nothing.
        if (loadModel != null)
        {
            // Only direct children are checked; deeper objects named "Spine…" are not collected.
            foreach (Transform child in loadModel.transform)
            {
                if (child.name.StartsWith("Spine"))
                {
                    spines.Add(child.gameObject);
                }
            }
        }
        return spines;
    }
}
