/*
 * Shows the player's current and maximum HP as two-digit text. It refreshes on HP changes and on
 * changes to the busted-enemy count, until the scene fades out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dungeon内のプレイヤーHP
/// </summary>
public class DungeonPlayHPLabel : SingletonMonoBehaviour<DungeonPlayHPLabel>
{
    [SerializeField]
    private Text _currentText;
    [SerializeField]
    private Text _maxText;

    // プレイヤー情報
    private Player _player;

    /// <summary>
    /// 初期化時処理
    /// </summary>
    protected override void Init()
    {
        // MapManager's player must already exist here, since the player reference is read once in
        // Init and reused by every UpdateText.
        base.Init();

        // プレイヤー情報
        _player = SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player;

        // テキストの更新
        DungeonData.OnFluctuatePlayerHP += UpdateText;
        DungeonData.OnFluctuateBustEnemyNum += UpdateText;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut += OnFinishedFadeOut;
        UpdateText();
    }

    /// <summary>
    /// シーンフェードアウト終了時の処理
    /// </summary>
    private void OnFinishedFadeOut()
    {
        DungeonData.OnFluctuatePlayerHP -= UpdateText;
        DungeonData.OnFluctuateBustEnemyNum -= UpdateText;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut -= OnFinishedFadeOut;
    }

    /// <summary>
    /// テキストの更新
    /// </summary>
    public void UpdateText()
    {
        // D2 pads to two digits, so 7 HP shows as "07".
        _maxText.text = _player.GetMaxHP().ToString("D2");
        _currentText.text = _player.GetCurrentHP().ToString("D2");
    }
}
