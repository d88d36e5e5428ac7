using UnityEngine;

/// <summary>
/// Helpers that instantiate a model and show or hide its materials and particles.
/// </summary>
public static class ModelControl
{
    public static GameObject modelInstantiate(GameObject prefab)
    {
        return null;
    }

    public static void modelMaterialsSetVisible(GameObject model, bool visible)
    {
    }

    public static void modelParticleRendererSetVisible(GameObject model, bool visible)
    {
    }
}
