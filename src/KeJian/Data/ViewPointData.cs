using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// A saved view of the model: the rotation it is seen from and its position.
    /// </summary>
    [System.Serializable]
    public class ViewPointData
    {
        public Vector3 m_AngleVector;
        public Vector3 m_PosVector;

        /// <summary>
        /// Angle of the camera rig, camera distance, model position and a time.
        /// </summary>
        public ViewPointData(Vector3 angle, float distance, Vector3 position, float time)
        {
            m_AngleVector = angle;
            m_PosVector = position;
        }

        public static bool IsNull(ViewPointData data)
        {
            return data == null;
        }

        /// <summary>
        /// Angle then position as six numbers, e.g. "0,30,0,0,-1,6".
        /// </summary>
        public override string ToString()
        {
            return DataText.Vector(m_AngleVector) + "," + DataText.Vector(m_PosVector);
        }

        /// <summary>
        /// Inverse of ToString; an empty value is no view (null).
        /// </summary>
        public static ViewPointData Convert(string stringValue)
        {
            if (string.IsNullOrEmpty(stringValue))
                return null;
            return new ViewPointData(DataText.Vector(stringValue), 0, DataText.Vector(stringValue, 3), 0);
        }
    }
}
