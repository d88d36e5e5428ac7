using UnityEngine;

/// <summary>
/// Runs the shake book: its recognised count, its Spine avatar and its egg entries.
/// </summary>
public class YaoYaoBookControl : MonoBehaviour
{
    public static YaoYaoBookControl Instance;

    void Awake()
    {
        Instance = this;
    }

    public void wordRecognitionChangeNum(int num)
    {
    }

    public void DestroySpineTouxiang()
    {
    }

    public void getPrefabByNameAndCreate(string prefabName)
    {
    }

    public void unlockOneBaiEggData(int num)
    {
    }
}
