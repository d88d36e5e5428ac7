using UnityEngine;
using KeJian.Effect;

namespace KeJian.Data
{
    /// <summary>
    /// Data of one courseware effect; Init builds the effect on the actor and returns it.
    /// </summary>
    public class BaseEffData : ScriptableObject
    {
        public bool m_AutoClose;

        public virtual BaseEffect Init(Transform actorTrans)
        {
            return null;
        }

        /// <summary>
        /// One effect a line; the effects are material swaps: auto close (True or False), tab,
        /// the name of the material put on, then one tab per part path under the actor, e.g.
        /// "True\tRed\tModel/Body".
        /// </summary>
        public static BaseEffData Convert(string stringValue)
        {
            string[] datas = stringValue.Split('\t');
            ChangeMutiMatEffData data = new ChangeMutiMatEffData();
            data.m_AutoClose = bool.Parse(datas[0]);
            data.m_TargetMat = new Material(Shader.Find("Standard")) { name = datas[1] };
            data.m_ChangeMatObjPath = new string[datas.Length - 2];
            System.Array.Copy(datas, 2, data.m_ChangeMatObjPath, 0, data.m_ChangeMatObjPath.Length);
            return data;
        }
    }
}
