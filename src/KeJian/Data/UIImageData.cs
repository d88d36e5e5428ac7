using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// Pictures a courseware shows on screen, linked to model parts.
    /// </summary>
    public class UIImageData : ScriptableObject
    {
        /// <summary>
        /// Where a picture is placed; stored as an integer.
        /// </summary>
        public enum ImgPosType
        {
            Default,
        }
    }
}
