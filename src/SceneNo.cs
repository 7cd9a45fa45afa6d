/// <summary>
/// シーンの番号
/// </summary>
public static class SceneNo {
    /// <summary>
    /// Loadシーン
    /// </summary>
    public const int LOAD = 0;

    /// <summary>
    /// Titleシーン
    /// </summary>
    public const int TITLE = 1;

    /// <summary>
    /// Optionシーン
    /// </summary>
    public const int OPTION = 2;

    /// <summary>
    /// JobSelectシーン
    /// </summary>
    public const int JOB_SELECT = 3;

    /// <summary>
    /// Chargingシーン
    /// </summary>
    public const int CHARGING = 4;

    /// <summary>
    /// Bookシーン
    /// </summary>
    public const int BOOK = 5;

    /// <summary>
    /// Dungeonシーン
    /// </summary>
    public const int DUNGEON = 6;

    /// <summary>
    /// Eventシーン
    /// </summary>
    public const int EVENT = 7;

    /// <summary>
    /// GameOverシーン
    /// </summary>
    public const int GAME_OVER = 8;

    /// <summary>
    /// GameClearシーン
    /// </summary>
    public const int GAME_CLEAR = 9;
}
