/// <summary>
/// Runs card puzzle books the same way PuzzleControl runs puzzle books.
/// </summary>
public class TaoBaoCardModelControl : PuzzleBookControl
{
    protected override DreamBookModes Mode
    {
        get
        {
            return DreamBookModes.TaoBaoCardMode;
        }
    }
}
