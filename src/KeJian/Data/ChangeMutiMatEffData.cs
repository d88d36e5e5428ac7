/*
 * Builds a ChangeMutiMatEffect on an actor from serialized settings. Init resolves every path
 * under the actor, copies the target material and the auto-close flag onto the effect, and then
 * calls the effect's own Init so that it caches renderers and materials.
 */
using UnityEngine;
using KeJian.Effect;

namespace KeJian.Data
{
    public class ChangeMutiMatEffData : BaseEffData
    {
        public Material m_TargetMat;
        public string[] m_ChangeMatObjPath;

        public ChangeMutiMatEffData()
        {

        }

        public override BaseEffect Init(Transform actorTrans)
        {
            base.Init(actorTrans);
            if (m_ChangeMatObjPath.Length > 0)
            {
                // The component is added to the first path's object. With an empty path array,
                // Init adds nothing and returns null.
                ChangeMutiMatEffect eff = actorTrans.FindChild(m_ChangeMatObjPath[0]).gameObject.AddComponent<ChangeMutiMatEffect>();
                eff.m_AutoClose = m_AutoClose;
                eff.m_TargetMat = m_TargetMat;
                eff.m_TargetObjs = new Transform[m_ChangeMatObjPath.Length];
                for (int i = 0; i < m_ChangeMatObjPath.Length; i++)
                {
                    // A later path that is not found leaves a null slot, and the effect's Init
                    // skips it.
                    eff.m_TargetObjs[i] = actorTrans.FindChild(m_ChangeMatObjPath[i]);
                }
                eff.Init();
                return eff;
            }
            return null;
        }
    }
}
