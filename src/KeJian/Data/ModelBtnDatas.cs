using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The buttons placed on a courseware model: tapping the part plays an animation, an effect,
    /// an audio clip or a sound.
    /// </summary>
    public class ModelBtnDatas : ScriptableObject
    {
        public enum BtnType
        {
            Anim,
            Eff,
            Audio,
            Snd,
        }

        /// <summary>
        /// One button: the part path under the actor, what it plays and the animator state or
        /// index played.
        /// </summary>
        [System.Serializable]
        public class ModelBtn
        {
            public string m_PartPath;
            public BtnType m_Type;
            public string m_Value;

            /// <summary>
            /// Line format: part path, tab, type name, tab, state or index, e.g. "Model/Head\tEff\t0".
            /// </summary>
            public static ModelBtn Convert(string stringValue)
            {
                string[] datas = stringValue.Split('\t');
                return new ModelBtn { m_PartPath = datas[0], m_Type = (BtnType)System.Enum.Parse(typeof(BtnType), datas[1]), m_Value = datas[2] };
            }
        }

        public ModelBtn[] m_ModelBtns = new ModelBtn[0];

        public static ModelBtnDatas Convert(string stringValue)
        {
            return new ModelBtnDatas { m_ModelBtns = DataText.Lines(stringValue, ModelBtn.Convert) };
        }
    }
}
