// Stand-in for the engine's Object (UnityEngine): base of everything the engine owns; a destroyed
// object compares equal to null and is false as a bool; Destroy, Instantiate, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base class of engine objects.</summary>
    public class Object
    {
        /// <summary>
        /// Gives engine objects an identity, makes them equal to null once destroyed, destroys them
        /// later or at once, looks them up among live components, and copies single objects or
        /// whole hierarchies with references pointed at the copies.
        /// </summary>
        private static int s_NextId;
        private int m_Id = ++s_NextId;
        private string m_Name = "";
        internal bool destroyed;

        public virtual string name
        {
            get => m_Name;
            set => m_Name = value;
        }

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => m_Id;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        /// <summary>Destroys the object at the end of the frame once <paramref name="t"/> seconds of game time passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            EngineHost.PendingDestroy.Add((obj, Time.timeD + Math.Max(0f, t)));
        }

        public static void DestroyImmediate(Object obj) => DestroyNow(obj);

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            switch (obj)
            {
                case GameObject go:
                    go.DestroyTree();
                    break;
                case Transform t:
                    t.go.DestroyTree();
                    break;
                case Component c:
                    c.go.RemoveComponent(c);
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        public static Object Instantiate(Object original) => Clone(original, null);

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);

        /// <summary>The first component of that type on an active object in the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type)
        {
            // Only components are searched, so asking for GameObject or ScriptableObject gives
            // null in this stub, whereas Unity also returns loaded objects of those types.
            foreach (Component c in EngineHost.Components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed && c.go.IsLive)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>Every component of that type on active objects in the scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (Component c in EngineHost.Components)
            {
                if (c is T t && !c.destroyed && c.go.IsLive)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        /// <summary>A copy of the object. GameObjects (and components, through their GameObject) are
        /// copied with their whole hierarchy; references inside the copied hierarchy point to the copies.</summary>
        private static Object Clone(Object original, Transform parent)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.go;
            if (source == null)
            {
                // A shallow field copy: arrays, lists and nested objects stay shared with the
                // original, unlike Unity, which copies serialized data into fresh containers.
                var copy = (Object)original.MemberwiseClone();
                copy.NewId();
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = source.CopyTree(map);
            root.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    RemapFields(c, map);
                }
            }
            Transform rt = root.transform, st = source.transform;
            if (parent != null)
            {
                rt.SetParent(parent, false);
            }
            else
            {
                rt.localPosition = st.position;
                rt.localRotation = st.rotation;
            }
            root.SetInScene(parent == null || parent.go.inScene);
            EngineHost.RefreshTree(root);
            return map[original];
        }

        private static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Instance fields declared by the component's own types (not by the core engine classes).</summary>
        private static FieldInfo[] FieldsOf(Type type)
        {
            lock (s_Fields)
            {
                if (!s_Fields.TryGetValue(type, out FieldInfo[] fields))
                {
                    var list = new List<FieldInfo>();
                    for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    {
                        list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                    }
                    s_Fields[type] = fields = list.ToArray();
                }
                return fields;
            }
        }

        /// <summary>Gives the copy its own arrays and lists and points references to copied objects at the copies.</summary>
        private static void RemapFields(Component copy, Dictionary<Object, Object> map)
        {
            // Only top-level references, one-dimensional arrays and List<T> fields are remapped
            // here, so references inside nested classes or structs keep pointing at the originals;
            // Unity deep-copies nested serializable classes, so their references follow the copy.
            foreach (FieldInfo f in FieldsOf(copy.GetType()))
            {
                object v = f.GetValue(copy);
                object r = v switch
                {
                    Object o => map.TryGetValue(o, out Object m) ? m : o,
                    Array a when a.Rank == 1 => RemapArray(a, map),
                    IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>) => RemapList(l, map),
                    _ => v,
                };
                if (!ReferenceEquals(r, v))
                {
                    f.SetValue(copy, r);
                }
            }
        }

        private static object RemapItem(object v, Dictionary<Object, Object> map) =>
            v is Object o && map.TryGetValue(o, out Object m) ? m : v;

        private static Array RemapArray(Array a, Dictionary<Object, Object> map)
        {
            var copy = (Array)a.Clone();
            if (!a.GetType().GetElementType().IsValueType)
            {
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(RemapItem(copy.GetValue(i), map), i);
                }
            }
            return copy;
        }

        private static IList RemapList(IList l, Dictionary<Object, Object> map)
        {
            var copy = (IList)Activator.CreateInstance(l.GetType());
            foreach (object item in l)
            {
                copy.Add(RemapItem(item, map));
            }
            return copy;
        }

        /// <summary>A fresh identity for a field-by-field copy.</summary>
        internal void NewId()
        {
            m_Id = ++s_NextId;
            destroyed = false;
        }

        internal static void ResetIds() => s_NextId = 0;
    }
}
