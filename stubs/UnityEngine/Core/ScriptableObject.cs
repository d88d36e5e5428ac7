// Stand-in for the engine's ScriptableObject (UnityEngine): a data object not attached to a GameObject.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
