/// <summary>
/// What a finished level leaves to the menu.
/// </summary>
public class TemporaryInformation
{
    public static TemporaryInformation SharedInformation = new TemporaryInformation();

    public bool CompleteWindowShow;
    public bool LevelUp;
}
