// ジョブデータリストのキー
public static class JobDataKeyNo
{
    /// <summary>
    /// Each constant is an index into one job data list; they run 0 to 10 with no gaps, so reading
    /// INFO_EN needs eleven entries.
    /// </summary>
    public const int KEY = 0;
    public const int NAME_JP = 1;
    public const int NAME_EN = 2;
    public const int EQUIPMENT_TYPE = 3;
    public const int HP = 4;
    public const int ATK = 5;
    public const int RELEASE_COIN = 6; // 開放料金
    public const int LV_UP_COIN = 7; // レベルアップ料金
    public const int MAX_LV = 8;
    public const int INFO_JP = 9; // 解説(日)
    public const int INFO_EN = 10; // 解説(英)
}
