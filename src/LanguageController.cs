/// <summary>
/// Interface language of the player; spoken tips play only in the Chinese interface.
/// </summary>
public class LanguageController
{
    private static LanguageController s_Instance;

    public static LanguageController Instant()
    {
        if (s_Instance == null)
        {
            s_Instance = new LanguageController();
        }
        return s_Instance;
    }

    public bool isNeedChangeEnglish()
    {
        return false;
    }
}
