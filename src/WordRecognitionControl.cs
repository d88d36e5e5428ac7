/// <summary>
/// Runs word-recognition books: a recognised card shows its model (see WordCardControl).
/// </summary>
public class WordRecognitionControl : WordCardControl
{
    protected override DreamBookModes Mode
    {
        get
        {
            return DreamBookModes.WordRecognitionMode;
        }
    }
}
