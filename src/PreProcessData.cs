using System.Collections;
using UnityEngine;

/// <summary>
/// A courseware's preprocess data, read from the common folder; its edit mode picks the
/// courseware mode.
/// </summary>
public class PreProcessData
{
    private static PreProcessData s_PreProcessData;

    public EditMode editMode;

    /// <summary>
    /// Reads GlobalPath.s_Path_DataPath under the common path: one line, the edit mode's name
    /// (JoyStick or CustomTemplete). A missing or unreadable file leaves no data (null).
    /// </summary>
    public static IEnumerator LoadPreProcessData(string commonPath)
    {
        s_PreProcessData = null;
        WWW www = new WWW("file://" + commonPath + GloBalScript.GlobalPath.s_Path_DataPath);
        yield return www;
        if (www.error == null)
        {
            s_PreProcessData = new PreProcessData { editMode = (EditMode)System.Enum.Parse(typeof(EditMode), www.text.Trim()) };
        }
        else
        {
            Debug.Log("==PreProcessData==" + www.error);
        }
    }

    public static PreProcessData GetPreProcessData()
    {
        return s_PreProcessData;
    }
}
