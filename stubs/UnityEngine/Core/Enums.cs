// Stand-in for the engine's enumerations (UnityEngine) used by the scripts and the other stand-ins.
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3,
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        ARGB32 = 5,
    }

    public enum AnisotropicFiltering
    {
        Enable = 1,
    }

    /// <summary>The device's interface language.</summary>
    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
    }
}
