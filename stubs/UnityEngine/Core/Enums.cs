// Stand-in for the engine's enumerations (UnityEngine) used by the scripts and the other stand-ins.
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
    }

    public enum DeviceOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        FaceUp,
        FaceDown,
    }

    public enum Space
    {
        World,
        Self,
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver,
    }

    public enum RuntimePlatform
    {
        Android = 11,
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
        RGBA32 = 4,
        ARGB32 = 5,
    }

    public enum AnisotropicFiltering
    {
        Disable,
        Enable,
        ForceEnable,
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear,
    }

    /// <summary>How an animation plays past its end.</summary>
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8,
    }

    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        DontSave = 52,
        HideAndDontSave = 61,
    }

    /// <summary>The device's interface language.</summary>
    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English
    }
}
