// Stand-in for the engine's Light (UnityEngine): a light component; nothing is lit.
namespace UnityEngine
{
    public class Light : Behaviour
    {
    }
}
