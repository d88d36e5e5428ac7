// Stand-in for the engine's GameObject (UnityEngine): a named, tagged node holding components, with
// activation that runs the components' lifecycle, messages by name, and lookups by name, path and tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An object in the scene (or a prefab outside it) carrying a Transform and other components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        private bool m_ActiveSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>A new root object in the scene; typeof(RectTransform) among the types makes its transform a RectTransform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Attach(rect ? new RectTransform() : new Transform());
            EngineHost.Objects.Add(this);
            if (components != null)
            {
                foreach (Type t in components)
                {
                    AddComponent(t);
                }
            }
        }

        private GameObject(GameObject source)
        {
            name = source.name;
            tag = source.tag;
            layer = source.layer;
            m_ActiveSelf = source.m_ActiveSelf;
            inScene = false;
            EngineHost.Objects.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject => this;

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy => m_ActiveSelf && (transform.parentRaw == null || transform.parentRaw.go.activeInHierarchy);

        /// <summary>In the scene, active in the hierarchy and not destroyed: its components get lifecycle calls.</summary>
        internal bool IsLive => inScene && !destroyed && activeInHierarchy;

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>Activates or deactivates the object; OnEnable/OnDisable run for the components of the
        /// descendants whose state in the hierarchy changes, and deactivation stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            EngineHost.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds a component; Awake and OnEnable run at once when the object is active, Start before its next Update.</summary>
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform))
                {
                    ReplaceTransform(new RectTransform());
                }
                return transform;
            }
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: '" + type.Name + "' is not a component type that can be added.");
                return null;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            EngineHost.Refresh(c);
            return c;
        }

        private void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            EngineHost.Components.Add(c);
            if (c is Transform t)
            {
                transform = t;
            }
        }

        /// <summary>Swaps the plain Transform for a RectTransform keeping pose, parent, sibling slot and children.</summary>
        private void ReplaceTransform(Transform nt)
        {
            Transform old = transform;
            nt.go = this;
            nt.CopyPoseFrom(old);
            nt.parentRaw = old.parentRaw;
            old.parentRaw?.children.Insert(old.parentRaw.children.IndexOf(old), nt);
            old.parentRaw?.children.Remove(old);
            nt.children.AddRange(old.children);
            foreach (Transform child in nt.children)
            {
                child.parentRaw = nt;
            }
            components[components.IndexOf(old)] = nt;
            EngineHost.Components[EngineHost.Components.IndexOf(old)] = nt;
            old.destroyed = true;
            transform = nt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();

        /// <summary>Components of this object and its descendants, depth first; inactive objects are
        /// skipped unless <paramref name="includeInactive"/>.</summary>
        internal IEnumerable<Component> InChildren(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            foreach (Component c in components.ToArray())
            {
                yield return c;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                foreach (Component c in child.go.InChildren(includeInactive))
                {
                    yield return c;
                }
            }
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            foreach (Component c in InChildren(includeInactive))
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            foreach (Component c in InChildren(includeInactive))
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        /// <summary>The first component of that type on this object or its ancestors (active objects only).</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentRaw)
            {
                if (t.go.activeInHierarchy)
                {
                    T found = t.go.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default;
        }

        /// <summary>Calls the method of that name on every component of this active object, private ones
        /// included; a 1-parameter method gets the value (its default when none is given).</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            if (!destroyed && activeInHierarchy)
            {
                foreach (Component c in components.ToArray())
                {
                    var m = Messages.FindReceiver(c.GetType(), methodName, value);
                    if (m != null && !c.destroyed)
                    {
                        received = true;
                        Messages.Call(c, m, Messages.Args(m, value));
                    }
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!", this);
            }
        }

        /// <summary>Every object that Find and the tag lookups can see: in the scene, active, not destroyed.</summary>
        private static IEnumerable<GameObject> Live()
        {
            foreach (GameObject go in EngineHost.Objects.ToArray())
            {
                if (go.IsLive)
                {
                    yield return go;
                }
            }
        }

        /// <summary>An active object by name, or by a path "a/b/c" of names down the hierarchy
        /// (a leading '/' anchors the path at a root object).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Live())
            {
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.go.name == parts[i])
                {
                    t = t.parentRaw;
                    i--;
                }
                if (i < 0 && (t == null || !name.StartsWith("/")))
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => new List<GameObject>(Live()).FindAll(go => go.tag == tag).ToArray();

        /// <summary>Moves this object and its descendants into or out of the scene.</summary>
        internal void SetInScene(bool value)
        {
            inScene = value;
            foreach (Transform child in transform.children)
            {
                child.go.SetInScene(value);
            }
        }

        /// <summary>A detached copy of this hierarchy outside the scene; <paramref name="map"/> receives
        /// every original object and component with its copy.</summary>
        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(this);
            map[this] = copy;
            foreach (Component c in components)
            {
                Component cc = c.CloneFor(copy);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children)
            {
                GameObject cg = child.go.CopyTree(map);
                cg.transform.parentRaw = copy.transform;
                copy.transform.children.Add(cg.transform);
            }
            return copy;
        }

        /// <summary>Destroys this object and its descendants now: OnDisable, OnDestroy, coroutines and
        /// invokes stopped, detached from the parent.</summary>
        internal void DestroyTree()
        {
            var all = new List<Component>(InChildren(true));
            foreach (Component c in all)
            {
                if (c.enabledState)
                {
                    c.enabledState = false;
                    Messages.Call(c, Messages.Of(c).OnDisable);
                }
            }
            foreach (Component c in all)
            {
                if (c.awoken && !c.destroyed)
                {
                    Messages.Call(c, Messages.Of(c).OnDestroy);
                }
            }
            transform.Detach();
            Forget();
        }

        private void Forget()
        {
            foreach (Transform child in transform.children)
            {
                child.go.Forget();
            }
            foreach (Component c in components)
            {
                c.Forget();
            }
            destroyed = true;
            EngineHost.Objects.Remove(this);
        }

        /// <summary>Destroys one component now (OnDisable, OnDestroy) and removes it.</summary>
        internal void RemoveComponent(Component c)
        {
            if (c.enabledState)
            {
                c.enabledState = false;
                Messages.Call(c, Messages.Of(c).OnDisable);
            }
            if (c.awoken)
            {
                Messages.Call(c, Messages.Of(c).OnDestroy);
            }
            components.Remove(c);
            c.Forget();
        }
    }
}
