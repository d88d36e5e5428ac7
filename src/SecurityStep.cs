/// <summary>
/// Step of the safety-education model's flow.
/// </summary>
public enum SecurityStep
{
    WaitDoSomething,
    ShowChooseUI,
}
