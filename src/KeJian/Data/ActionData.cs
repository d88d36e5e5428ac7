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
        /// One action: the animator state the model plays, the audio clip and the effect it
        /// starts (-1 for none) and its camera views.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public string m_AnimName;
            public int m_AudioIndex = -1;
            public int m_EffIndex = -1;
            public ViewPointData[] m_CamData = new ViewPointData[0];

            /// <summary>
            /// Line format: state, tab, audio index, tab, effect index, then one tab per view,
            /// e.g. "Run\t0\t-1\t0,30,0,0,-1,6".
            /// </summary>
            public static Data Convert(string stringValue)
            {
                string[] datas = stringValue.Split('\t');
                Data data = new Data { m_AnimName = datas[0], m_AudioIndex = int.Parse(datas[1]), m_EffIndex = int.Parse(datas[2]) };
                data.m_CamData = new ViewPointData[datas.Length - 3];
                for (int i = 3; i < datas.Length; i++)
                {
                    data.m_CamData[i - 3] = ViewPointData.Convert(datas[i]);
                }
                return data;
            }
        }

        public Data[] m_ActionDatas = new Data[0];

        public static ActionData Convert(string stringValue)
        {
            return new ActionData { m_ActionDatas = DataText.Lines(stringValue, Data.Convert) };
        }
    }
}
