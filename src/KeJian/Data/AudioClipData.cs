using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The audio clips of a courseware.
    /// </summary>
    public class AudioClipData : ScriptableObject
    {
        /// <summary>
        /// One audio clip entry.
        /// </summary>
        [System.Serializable]
        public class Data
        {
        }
    }
}
