using UnityEngine;

/// <summary>
/// The word tags of a courseware model.
/// </summary>
public class ModelTagData : ScriptableObject
{
}
