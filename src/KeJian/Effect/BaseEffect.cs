using UnityEngine;

namespace KeJian.Effect
{
    /// <summary>
    /// A courseware effect on the actor: set up once, then played and stopped by the actions.
    /// </summary>
    public class BaseEffect : MonoBehaviour
    {
        public bool m_AutoClose;

        /// <summary>
        /// Name shown in the editor menu.
        /// </summary>
        public virtual string m_ChineseName
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual void Init()
        {
        }

        public virtual void PlayEff()
        {
        }

        public virtual void StopEff()
        {
        }
    }
}
