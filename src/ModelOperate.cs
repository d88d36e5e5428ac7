using UnityEngine;
using System.Collections;
using QuaneLor;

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

    /// <summary>
    /// Loads the bundle file at an absolute path (through CustomWWW, so a path with non-ASCII
    /// characters is read from a copy) and instantiates its main asset as modelGameObject. A
    /// missing or unreadable bundle leaves modelGameObject null.
    /// </summary>
    public IEnumerator LoadUThreeDModel(string path)
    {
        modelGameObject = null;
        CustomWWW loader = new CustomWWW("file://" + path);
        yield return loader.www;
        if (loader.error != null)
        {
            Debug.Log("==LoadUThreeDModel error==" + loader.error);
        }
        else
        {
            modelGameObject = (GameObject)Object.Instantiate(loader.www.assetBundle.mainAsset);
        }
        loader.Dispose();
    }

    /// <summary>
    /// Destroys the model (null is allowed) and lets the engine free what it used.
    /// </summary>
    public void DestroyModelMemory(GameObject model)
    {
        if (model != null)
        {
            Object.Destroy(model);
        }
        if (model == modelGameObject)
        {
            modelGameObject = null;
        }
        Resources.UnloadUnusedAssets();
    }
}
