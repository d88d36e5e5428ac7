using UnityEngine;
using System.IO;

/// <summary>
/// The egg entries, one per star count from 0, read once from BaiEggs.json in the app's streaming
/// assets: {"items":[{"scale":"..."}, ...]}.
/// </summary>
public class BaiEggs_Data
{
    private static BaiEggs_Data s_Instance;

    [SerializeField]
    private BaiEggs_Data_item[] items = new BaiEggs_Data_item[0];

    public static BaiEggs_Data instance()
    {
        if (s_Instance == null)
        {
            s_Instance = new BaiEggs_Data();
            string path = Application.streamingAssetsPath + "/BaiEggs.json";
            if (File.Exists(path))
            {
                JsonUtility.FromJsonOverwrite(File.ReadAllText(path), s_Instance);
            }
        }
        return s_Instance;
    }

    /// <summary>
    /// The entry of that index, or null when there is none.
    /// </summary>
    public BaiEggs_Data_item GetBaiEgg_BtnColor(int index)
    {
        return index >= 0 && index < items.Length ? items[index] : null;
    }
}
