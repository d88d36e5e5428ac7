using UnityEngine;

/// <summary>
/// Helpers that instantiate a model, show or hide its materials and particles and switch its
/// colliders.
/// </summary>
public static class ModelControl
{
    public static GameObject modelInstantiate(GameObject prefab)
    {
        return Object.Instantiate(prefab);
    }

    /// <summary>
    /// Shows or hides every renderer of the model except particle renderers, which
    /// modelParticleRendererSetVisible handles.
    /// </summary>
    public static void modelMaterialsSetVisible(GameObject model, bool visible)
    {
        foreach (Renderer renderer in model.GetComponentsInChildren<Renderer>(true))
        {
            if (renderer.GetComponent<ParticleSystem>() == null)
            {
                renderer.enabled = visible;
            }
        }
    }

    /// <summary>
    /// Only the colliders of the model under its part named <paramref name="group"/> answer
    /// touches; an empty name turns them all on.
    /// </summary>
    public static void modelCollidersSetGroup(GameObject model, string group)
    {
        foreach (Collider collider in model.GetComponentsInChildren<Collider>(true))
        {
            bool inGroup = group.Length == 0;
            for (Transform t = collider.transform; t != model.transform.parent && !inGroup; t = t.parent)
            {
                inGroup = t.name == group;
            }
            collider.enabled = inGroup;
        }
    }

    /// <summary>
    /// Plays or stops the model's particle systems and shows or hides their renderers.
    /// </summary>
    public static void modelParticleRendererSetVisible(GameObject model, bool visible)
    {
        foreach (ParticleSystem particles in model.GetComponentsInChildren<ParticleSystem>(true))
        {
            Renderer renderer = particles.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.enabled = visible;
            }
            if (visible)
            {
                particles.Play();
            }
            else
            {
                particles.Stop();
            }
        }
    }
}
