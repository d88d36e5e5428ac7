/// <summary>
/// How NewCourseWareControl loads and drives the current courseware.
/// </summary>
public enum NewCourseWareModes
{
    NewFourDCourseWare,
    NewFourDModel,
    KeJian_PML,
    CustomTemplete_PML,
    JingShiModel,
    JoystickTemplete,
    TwoStageNode,
    GyroMode,
}
