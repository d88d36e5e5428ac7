using UnityEngine;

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

    /// <summary>
    /// True when the device's interface language is not Chinese, so the English interface is used.
    /// </summary>
    public bool isNeedChangeEnglish()
    {
        SystemLanguage language = Application.systemLanguage;
        return language != SystemLanguage.Chinese && language != SystemLanguage.ChineseSimplified && language != SystemLanguage.ChineseTraditional;
    }
}
