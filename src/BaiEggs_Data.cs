/// <summary>
/// The egg entries, one per star count from 0.
/// </summary>
public class BaiEggs_Data
{
    private static BaiEggs_Data s_Instance;

    public static BaiEggs_Data instance()
    {
        if (s_Instance == null)
        {
            s_Instance = new BaiEggs_Data();
        }
        return s_Instance;
    }

    public BaiEggs_Data_item GetBaiEgg_BtnColor(int index)
    {
        return null;
    }
}
