using UnityEngine;
using KeJian.Data;

/// <summary>
/// The word tags of a courseware model: a word shown beside a model part.
/// </summary>
public class ModelTagData : ScriptableObject
{
    [System.Serializable]
    public class Tag
    {
        public string m_PartPath;
        public string m_Word;

        /// <summary>
        /// Line format: part path under the actor, tab, word.
        /// </summary>
        public static Tag Convert(string stringValue)
        {
            string[] datas = stringValue.Split('\t');
            return new Tag { m_PartPath = datas[0], m_Word = datas[1] };
        }
    }

    public Tag[] m_Tags = new Tag[0];

    public static ModelTagData Convert(string stringValue)
    {
        return new ModelTagData { m_Tags = DataText.Lines(stringValue, Tag.Convert) };
    }
}
