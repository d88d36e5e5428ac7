// Stand-in for two tweening/animation plugins whose namespaces the scripts import but whose
// members they never use: the namespaces alone, each holding one unused internal class.
namespace DG.Tweening
{
    internal static class NamespaceMarker
    {
    }
}

namespace WellFired.Shared
{
    internal static class NamespaceMarker
    {
    }
}
