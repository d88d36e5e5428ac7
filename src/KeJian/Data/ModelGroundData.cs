using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The ground a courseware model stands on: the model part that is the ground and whether it
    /// shows.
    /// </summary>
    public class ModelGroundData : ScriptableObject
    {
        public string m_GroundPath = string.Empty;
        public bool m_IsShow = true;

        /// <summary>
        /// One line: part path under the model, tab, True or False.
        /// </summary>
        public static ModelGroundData Convert(string stringValue)
        {
            ModelGroundData data = new ModelGroundData();
            string[] datas = stringValue.Trim().Split('\t');
            if (datas.Length > 1)
            {
                data.m_GroundPath = datas[0];
                data.m_IsShow = bool.Parse(datas[1]);
            }
            return data;
        }
    }
}
