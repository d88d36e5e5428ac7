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
    }
}
