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
            public Sprite m_BtnImage;
            public string m_PonitName;
        }
    }
}
