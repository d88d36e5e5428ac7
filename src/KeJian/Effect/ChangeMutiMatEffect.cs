/*
 * A component effect that swaps one shared target material onto several renderers and later
 * restores each renderer's own material. Init must run after m_TargetObjs is filled. It caches
 * each object's Renderer and that renderer's material. PlayEff and StopEff then walk those caches
 * and skip any slot whose object or renderer was missing.
 */
using UnityEngine;

namespace KeJian.Effect
{
    [AddComponentMenu("4D课件脚本/特效脚本/材质球切换特效（多个）")]
    public class ChangeMutiMatEffect : BaseEffect
    {
        public Material m_TargetMat;
        public Transform[] m_TargetObjs;
        Renderer[] m_Renderers;
        Material[] m_DefMats;

        public ChangeMutiMatEffect()
        {

        }

        public override string m_ChineseName
        {
            get
            {
                return "材质球切换特效（多个）";
            }
        }

        public override void Init()
        {
            base.Init();
            // Both arrays share indices with m_TargetObjs, so slot i in each array refers to the
            // same object.
            m_Renderers = new Renderer[m_TargetObjs.Length];
            m_DefMats = new Material[m_TargetObjs.Length];
            for (int i = 0; i < m_TargetObjs.Length; i++)
            {
                if (m_TargetObjs[i])
                {
                    m_Renderers[i] = m_TargetObjs[i].GetComponent<Renderer>();
                    if (m_Renderers[i])
                    {
                        // Reading .material returns this renderer's own material instance, which
                        // StopEff puts back later.
                        m_DefMats[i] = m_Renderers[i].material;
                    }
                }
            }
        }

        public override void PlayEff()
        {
            base.PlayEff();
            for (int i = 0; i < m_Renderers.Length; i++)
            {
                if (m_Renderers[i])
                {
                    m_Renderers[i].material = m_TargetMat;
                }
            }
        }

        public override void StopEff()
        {
            // Materials are restored before base.StopEff runs, the reverse of the order in
            // PlayEff.
            for (int i = 0; i < m_Renderers.Length; i++)
            {
                if (m_Renderers[i])
                {
                    m_Renderers[i].material = m_DefMats[i];
                }
            }
            base.StopEff();
        }
    }
}
