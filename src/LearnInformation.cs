/// <summary>
/// Learning information of the current course, kept by GameData while the course is open.
/// </summary>
public class LearnInformation
{
}
