// Stand-in for the engine's script attributes (UnityEngine): serialization and editor markers.
using System;

namespace UnityEngine
{
    /// <summary>Serializes a private field (Instantiate copies every field anyway).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>Hides a field in the editor.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>Editor menu path of a script.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
