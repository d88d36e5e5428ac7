using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The sound effects of a courseware.
    /// </summary>
    public class SoundClipData : ScriptableObject
    {
    }
}
