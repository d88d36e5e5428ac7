using KeJian.Data;

/// <summary>
/// Encodes saved courseware views to text.
/// </summary>
public static class DeEnCode
{
    public static string EnCodeCamViewDatas(ViewPointData[] datas)
    {
        return string.Empty;
    }
}
