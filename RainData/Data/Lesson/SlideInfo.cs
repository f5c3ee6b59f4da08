namespace Rain.Data.Lesson
{
    /// <summary>
    /// Declares no members, so instances carry no state.
    /// </summary>
    public class SlideInfo
    {
    }
}
