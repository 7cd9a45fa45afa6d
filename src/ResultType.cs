/// <summary>
/// 結果画面のタイプ(どこが遷移元か)
/// </summary>
public enum ResultType {
    /// <summary>
    /// ギブアップ
    /// </summary>
    GiveUp = 0,

    /// <summary>
    /// ゲームオーバー
    /// </summary>
    GameOver = 1,

    /// <summary>
    /// 未達成
    /// </summary>
    Unacheved = 2,

    /// <summary>
    /// ゲームクリア
    /// </summary>
    GameClear = 3,
}
