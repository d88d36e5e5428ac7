using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The knowledge-point buttons of a courseware's home page.
    /// </summary>
    public class UIButtonData : ScriptableObject
    {
        /// <summary>
        /// One button: its picture and the name of the model point it links to.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public string m_BtnImageName;
            public Sprite m_BtnImage;
            public string m_PonitName;

            /// <summary>
            /// Line format: picture file, tab, point path under the actor (may be empty).
            /// </summary>
            public static Data Convert(string stringValue)
            {
                string[] datas = stringValue.Split('\t');
                return new Data { m_BtnImageName = datas[0], m_PonitName = datas.Length > 1 ? datas[1] : string.Empty };
            }
        }
    }
}
