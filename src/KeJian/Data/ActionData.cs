using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The actions of a courseware, in play order; each one carries the camera views it starts
    /// from.
    /// </summary>
    public class ActionData : ScriptableObject
    {
        /// <summary>
        /// One action.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public ViewPointData[] m_CamData;
        }

        public Data[] m_ActionDatas;
    }
}
