using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The camera views of a courseware; the idle view is the model's home view.
    /// </summary>
    public class CameraViewData : ScriptableObject
    {
        /// <summary>
        /// The named views.
        /// </summary>
        [System.Serializable]
        public class AnglePosValue
        {
            public ViewPointData m_IdleViewData;
        }

        public AnglePosValue m_AnglePosValue = new AnglePosValue();

        /// <summary>
        /// One line: the idle view.
        /// </summary>
        public static CameraViewData Convert(string stringValue)
        {
            CameraViewData data = new CameraViewData();
            data.m_AnglePosValue.m_IdleViewData = ViewPointData.Convert(stringValue.Trim());
            return data;
        }
    }
}
