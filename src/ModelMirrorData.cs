using UnityEngine;

/// <summary>
/// The mirror setting of a courseware model: a mirrored model is shown flipped left to right.
/// </summary>
public class ModelMirrorData : ScriptableObject
{
    public bool m_IsMirror;

    /// <summary>
    /// One line: True or False.
    /// </summary>
    public static ModelMirrorData Convert(string stringValue)
    {
        return new ModelMirrorData { m_IsMirror = stringValue.Trim() == bool.TrueString };
    }
}
