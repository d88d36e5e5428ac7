using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The background music and the sound effects of a courseware.
    /// </summary>
    public class SoundClipData : ScriptableObject
    {
        public string m_BGMName = string.Empty;
        public AudioClip m_BGM;
        public string[] m_SoundNames = new string[0];
        public AudioClip[] m_Sounds = new AudioClip[0];

        /// <summary>
        /// One line: the music file (may be empty), then one tab per sound file.
        /// </summary>
        public static SoundClipData Convert(string stringValue)
        {
            string[] datas = stringValue.Trim('\r', '\n').Split('\t');
            SoundClipData data = new SoundClipData { m_BGMName = datas[0] };
            data.m_SoundNames = new string[datas.Length - 1];
            System.Array.Copy(datas, 1, data.m_SoundNames, 0, data.m_SoundNames.Length);
            data.m_Sounds = new AudioClip[data.m_SoundNames.Length];
            return data;
        }
    }
}
