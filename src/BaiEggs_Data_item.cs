/// <summary>
/// One egg entry; scale is kept as the data's JSON text.
/// </summary>
[System.Serializable]
public class BaiEggs_Data_item
{
    public string scale;
}
