using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a model bundle into modelGameObject and frees a model's memory.
/// </summary>
public class ModelOperate
{
    private static ModelOperate s_Instance;

    public GameObject modelGameObject;

    public static ModelOperate Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new ModelOperate();
            }
            return s_Instance;
        }
    }

    public IEnumerator LoadUThreeDModel(string path)
    {
        yield break;
    }

    public void DestroyModelMemory(GameObject model)
    {
    }
}
