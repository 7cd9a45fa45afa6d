/// <summary>
/// シーン間で受け渡す一時データ（保存しない）
/// </summary>
public class TmpData
{
    /// <summary>
    /// Created on the first read of Entity and shared through this static field for the rest of the
    /// run; nothing here writes it out.
    /// </summary>
    private static TmpData _entity;
    public static TmpData Entity
    {
        get
        {
            if (_entity == null) { _entity = new TmpData(); }
            return _entity;
        }
    }

    public string EventKey;             // 表示するイベントのキー
    public ResultType ResultType;       // 結果画面のタイプ
    public bool IsRegeneratingMap;      // 保存したマップを再生成するか
    public bool IsStartingGameOver;     // ゲームオーバーから再開したか
    public bool IsExpiredCurse;         // 呪いの効果が切れたか
    public bool IsExpiredBlessing;      // 祝福の効果が切れたか
}
