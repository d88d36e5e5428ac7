/// <summary>
/// Keeps the Spine animations shown on a page and stops them and their audio.
/// </summary>
public class SpineAnimationHelper
{
    private static SpineAnimationHelper s_Instance;

    public static SpineAnimationHelper Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new SpineAnimationHelper();
            }
            return s_Instance;
        }
    }

    public void ClearAll()
    {
    }

    public void Stop()
    {
    }

    public void StopSpineAnimaionAudio()
    {
    }
}
