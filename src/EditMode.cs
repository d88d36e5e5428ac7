/// <summary>
/// Edit mode stored in a courseware's preprocess data; it picks the courseware mode.
/// </summary>
public enum EditMode
{
    CustomTemplete,
    JoyStick,
}
