// Stand-in for the engine's ScriptableObject (UnityEngine): a data object not attached to a GameObject.
using System;

namespace UnityEngine
{
    /// <summary>A data object; CreateInstance runs its Awake and OnEnable.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var so = (T)Activator.CreateInstance(typeof(T), true);
            Messages.Call(so, Messages.Of(so).Awake);
            Messages.Call(so, Messages.Of(so).OnEnable);
            return so;
        }
    }
}
