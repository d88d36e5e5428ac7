using System.Collections;

/// <summary>
/// A courseware's preprocess data, read from the common folder; its edit mode picks the
/// courseware mode.
/// </summary>
public class PreProcessData
{
    private static PreProcessData s_PreProcessData;

    public EditMode editMode;

    public static IEnumerator LoadPreProcessData(string commonPath)
    {
        yield break;
    }

    public static PreProcessData GetPreProcessData()
    {
        return s_PreProcessData;
    }
}
