/// <summary>
/// Runs puzzle books (see PuzzleBookControl).
/// </summary>
public class PuzzleControl : PuzzleBookControl
{
    protected override DreamBookModes Mode
    {
        get
        {
            return DreamBookModes.PuzzleMode;
        }
    }
}
