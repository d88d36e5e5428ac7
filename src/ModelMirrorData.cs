using UnityEngine;

/// <summary>
/// The mirror settings of a courseware model.
/// </summary>
public class ModelMirrorData : ScriptableObject
{
}
