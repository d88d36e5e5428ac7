using KeJian.Data;

/// <summary>
/// Encodes saved courseware views to text.
/// </summary>
public static class DeEnCode
{
    /// <summary>
    /// One view a line in ViewPointData's form; an empty slot is an empty line.
    /// </summary>
    public static string EnCodeCamViewDatas(ViewPointData[] datas)
    {
        return DataText.Join(datas);
    }
}
