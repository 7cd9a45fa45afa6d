// レベルデータのリストのキー
public static class LevelDataKeyNo
{
    /// <summary>
    /// Indices into one level data list, running 0 through 7 without gaps, so AREA_NO is the first
    /// entry.
    /// </summary>
    public const int AREA_NO = 0;
    public const int HIERARCHY = 1; // 階層
    public const int MAP_SIZE = 2;
    public const int IDEAL_BUST_ENEMY_NUM = 3; // 最適バスト時の敵の出現数
    public const int SWITCH_POP_RATE = 4;
    public const int TREASURE_NUM = 5; // 宝箱の出現数
    public const int ENEMY_NUM = 6; // 中ボスを含む敵の出現数
    public const int TOTAL_ENEMY_NUM = 7;
}
