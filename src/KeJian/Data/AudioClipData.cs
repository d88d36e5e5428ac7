using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The audio clips of a courseware, played by the actions and by index.
    /// </summary>
    public class AudioClipData : ScriptableObject
    {
        /// <summary>
        /// One audio clip entry: its file, one a line.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public string m_ClipName;
            public AudioClip m_Clip;

            public static Data Convert(string stringValue)
            {
                return new Data { m_ClipName = stringValue.Trim() };
            }
        }
    }
}
