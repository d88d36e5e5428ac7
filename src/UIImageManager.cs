using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// On a root of on-screen labels of the courseware (its pictures, its word tags): keeps each label
/// on the screen point of the model part it is linked to and flips the frames of frame pictures.
/// </summary>
public class UIImageManager : MonoBehaviour
{
    /// <summary>
    /// Seconds each frame of a frame picture shows.
    /// </summary>
    private const float FrameTime = 0.1f;

    private readonly List<Transform> m_Labels = new List<Transform>();
    private readonly List<Transform> m_Links = new List<Transform>();
    private readonly List<Sprite[]> m_Frames = new List<Sprite[]>();

    /// <summary>
    /// Puts a label under this root, linked to a model part (none: it stays where it is); a label
    /// with an Image shows the first of its frames.
    /// </summary>
    public void Add(GameObject label, Transform link, Sprite[] frames)
    {
        label.transform.SetParent(transform, false);
        m_Labels.Add(label.transform);
        m_Links.Add(link);
        m_Frames.Add(frames);
        if (frames != null && frames.Length > 0)
        {
            label.GetComponent<Image>().sprite = frames[0];
        }
        ChangeScreen();
    }

    /// <summary>
    /// Places every linked label on its part's point on the screen as it is now.
    /// </summary>
    public void ChangeScreen()
    {
        for (int i = 0; i < m_Labels.Count; i++)
        {
            if (m_Links[i] != null && Camera.main != null)
            {
                m_Labels[i].position = Camera.main.WorldToScreenPoint(m_Links[i].position);
            }
        }
    }

    void LateUpdate()
    {
        int frame = (int)(Time.time / FrameTime);
        for (int i = 0; i < m_Labels.Count; i++)
        {
            if (m_Frames[i] != null && m_Frames[i].Length > 1)
            {
                m_Labels[i].GetComponent<Image>().sprite = m_Frames[i][frame % m_Frames[i].Length];
            }
        }
        ChangeScreen();
    }
}
