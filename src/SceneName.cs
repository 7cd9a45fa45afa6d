/// <summary>
/// シーン名
/// </summary>
public static class SceneName
{
    /// <summary>
    /// Scene names as strings; each matches a SceneNo constant of the same name, which numbers them
    /// from LOAD at 0 to GAME_CLEAR at 9.
    /// </summary>
    public const string LOAD = "Load";

    public const string TITLE = "Title";

    public const string OPTION = "Option";

    public const string JOB_SELECT = "JobSelect";

    public const string CHARGING = "Charging";

    public const string BOOK = "Book";

    public const string DUNGEON = "Dungeon";

    public const string EVENT = "Event";

    public const string GAME_OVER = "GameOver";

    public const string GAME_CLEAR = "GameClear";
}
