/// <summary>
/// How the phone was held when the model entered AR view, judged from the accelerometer.
/// </summary>
public enum BornLandSpace
{
    Vertical,
    CrossLeft,
    CrossRight,
}
