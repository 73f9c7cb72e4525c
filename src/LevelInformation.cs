/// <summary>
/// A level's data, whose Name the accept window shows.
/// </summary>
public class LevelInformation
{
    public string Name;
}
