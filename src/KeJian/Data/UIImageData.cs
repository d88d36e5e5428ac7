using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// A picture a courseware shows on screen beside a model part.
    /// </summary>
    public class UIImageData : ScriptableObject
    {
        /// <summary>
        /// Where a picture is placed; stored as an integer.
        /// </summary>
        public enum ImgPosType
        {
            /// <summary>On the linked part's screen point.</summary>
            Default,
        }

        public string m_ImageName;
        public Sprite m_Image;
        public string m_LinkTransName;
        [HideInInspector]
        public Transform m_LinkTrans;
        public ImgPosType m_PosType = ImgPosType.Default;

        /// <summary>
        /// Line format, as UIImageData_FrameAnim.UIImage with one picture: link name, tab,
        /// position type, tab, picture file.
        /// </summary>
        public static UIImageData Convert(string stringValue)
        {
            string[] datas = stringValue.Split('\t');
            return new UIImageData { m_LinkTransName = datas[0], m_PosType = (ImgPosType)int.Parse(datas[1]), m_ImageName = datas[2] };
        }
    }
}
