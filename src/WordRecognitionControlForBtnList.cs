/// <summary>
/// Runs word-recognition books that show a list of buttons for the recognised word (see
/// WordCardControl).
/// </summary>
public class WordRecognitionControlForBtnList : WordCardControl
{
    protected override DreamBookModes Mode
    {
        get
        {
            return DreamBookModes.WordRecognitionModeForBtnList;
        }
    }
}
