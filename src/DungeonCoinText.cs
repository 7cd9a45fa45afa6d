/// <summary>
/// Dungeon内の所持コイン
/// </summary>
public class DungeonCoinText : CountUpLabel<DungeonCoinText>
{
    /// <summary>
    /// 初期化時処理
    /// </summary>
    protected override void Init()
    {
        base.Init();

        // テキストの設定
        _textFormat = "{0:D4}";

        // 依存関係
        SetValue(DungeonData.HaveCoin);
        // Shows the current coin total at once, then follows every later change through
        // UpdateValue; with the D4 format, 37 coins reads "0037".
        DungeonData.OnFluctuateHaveCoin += UpdateValue;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut += OnFinishedFadeOut;
    }

    /// <summary>
    /// シーンフェードアウト終了時の処理
    /// </summary>
    private void OnFinishedFadeOut()
    {
        // Detaches both handlers added in Init once the scene fade-out ends, so later coin changes
        // no longer reach this label.
        DungeonData.OnFluctuateHaveCoin -= UpdateValue;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut -= OnFinishedFadeOut;
    }
}
