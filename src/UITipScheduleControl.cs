/// <summary>
/// The guide overlay of class-schedule books, shown while enabled.
/// </summary>
public class UITipScheduleControl : ShownWhileEnabled
{
}
