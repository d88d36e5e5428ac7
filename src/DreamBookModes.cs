/// <summary>
/// Kind of book being shown; GameControl and every book controller keep their own copy.
/// </summary>
public enum DreamBookModes
{
    CustomBooksMode,
    DrawBooksMode,
    PuzzleMode,
    WordRecognitionMode,
    TaoBaoCardMode,
    BaiKeBookMode,
    ClassScheduleMode,
    WordRecognitionModeForBtnList,
    CourseWareMode,
    FourDExperienceMode,
    MagicMirrorMode,
    PanoramaBookMode,
    DIY,
    BookCoverMode,
}
