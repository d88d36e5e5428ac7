// Stand-in for the engine's Component and Behaviour (UnityEngine): something attached to a
// GameObject; a Behaviour can be enabled and disabled, which runs OnEnable/OnDisable.
namespace UnityEngine
{
    /// <summary>Base class of everything attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, startQueued, enabledState;

        public GameObject gameObject => go;

        public Transform transform => go?.transform;

        public override string name
        {
            get => go != null ? go.name : base.name;
            set
            {
                if (go != null)
                {
                    go.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public string tag => go.tag;

        public bool CompareTag(string tag) => go.CompareTag(tag);

        public T GetComponent<T>() => go.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);

        /// <summary>Whether the component wants lifecycle calls when its object is active (Behaviour.enabled).</summary>
        internal virtual bool EnabledFlag => true;

        /// <summary>A field-by-field copy attached to <paramref name="owner"/>, with a fresh lifecycle.</summary>
        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.NewId();
            c.go = owner;
            c.awoken = c.started = c.startQueued = c.enabledState = false;
            return c;
        }

        /// <summary>Marks the component destroyed and stops what it runs.</summary>
        internal virtual void Forget()
        {
            destroyed = true;
            EngineHost.Components.Remove(this);
        }
    }

    /// <summary>A component that can be enabled and disabled.</summary>
    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        /// <summary>Setting it runs OnEnable/OnDisable when the object is active.</summary>
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                EngineHost.Refresh(this);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && go != null && go.activeInHierarchy;

        internal override bool EnabledFlag => m_Enabled;
    }
}
