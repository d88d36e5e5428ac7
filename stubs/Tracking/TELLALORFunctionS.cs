// Stand-in for the AR tracking SDK's shared function flags (global namespace): whether the camera
// image is mirrored (1) or not (0). Back to 0 when the engine host resets.
public static class TELLALORFunctionS
{
    public static int mirroring;

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Register()
    {
        UnityEngine.EngineHost.OnReset += () => mirroring = 0;
    }
}
