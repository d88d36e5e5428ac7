using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Runs the shake book: its recognised count, its Spine avatar (one per count) and its egg
/// entries, unlocked for good one per count.
/// </summary>
public class YaoYaoBookControl : MonoBehaviour
{
    public static YaoYaoBookControl Instance;

    /// <summary>
    /// Shows the count.
    /// </summary>
    public Text numText;

    /// <summary>
    /// The avatars, named by the count they show, and where the shown one is put.
    /// </summary>
    public GameObject[] spinePrefabs = new GameObject[0];
    public Transform spineParent;

    private GameObject spineTouxiang;

    void Awake()
    {
        Instance = this;
    }

    public void wordRecognitionChangeNum(int num)
    {
        numText.text = num.ToString();
    }

    public void DestroySpineTouxiang()
    {
        if (spineTouxiang != null)
        {
            Destroy(spineTouxiang);
            spineTouxiang = null;
        }
    }

    /// <summary>
    /// Shows the avatar named <paramref name="prefabName"/>, if there is one.
    /// </summary>
    public void getPrefabByNameAndCreate(string prefabName)
    {
        GameObject prefab = Array.Find(spinePrefabs, p => p.name == prefabName);
        if (prefab != null)
        {
            spineTouxiang = Instantiate(prefab, spineParent);
        }
    }

    /// <summary>
    /// The egg of that count is unlocked and stays so (PlayerPrefs "BaiEgg" + count = 1).
    /// </summary>
    public void unlockOneBaiEggData(int num)
    {
        PlayerPrefs.SetInt("BaiEgg" + num, 1);
        PlayerPrefs.Save();
    }
}
