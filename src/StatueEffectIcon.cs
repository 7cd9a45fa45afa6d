/*
 * Shows either a devil or a goddess icon for the active statue effect. The icon updates on each
 * OnSetStatueEffect event until the scene fades out.
 */
using UnityEngine;

/// <summary>
/// 像の効果アイコン
/// </summary>
public class StatueEffectIcon : SingletonMonoBehaviour<StatueEffectIcon>
{
    [SerializeField]
    private GameObject _devilIcon;
    [SerializeField]
    private GameObject _goddessIcon;

    /// <summary>
    /// 初期化時処理
    /// </summary>
    protected override void Init()
    {
        base.Init();

        // 依存関係
        DungeonData.OnSetStatueEffect += UpdateUI;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut += OnFinishedFadeOut;

        _devilIcon.SetActive(false);
        _goddessIcon.SetActive(false);

        // すでに効果があるときは同期
        for (int i = 0, iLength = EnumUtility.GetTypeNum<StatueEffectType>(); i < iLength; i++)
        {
            // Walks the effect types in enum order and applies only the first one that is enabled;
            // with none enabled, both icons stay hidden.
            StatueEffectType type = EnumUtility.NoToType<StatueEffectType>(i);
            if (!DungeonData.IsEnabledStatueEffect(type))
            {
                continue;
            }

            UpdateUI(type);
            break;
        }
    }

    /// <summary>
    /// シーンフェードアウト終了時の処理
    /// </summary>
    private void OnFinishedFadeOut()
    {
        DungeonData.OnSetStatueEffect -= UpdateUI;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut -= OnFinishedFadeOut;
    }

    /// <summary>
    /// アイコンを変更する
    /// </summary>
    private void UpdateUI(StatueEffectType effectType)
    {
        _devilIcon.SetActive(SingletonExcelData<StatueData>.Entity.IsDevilEffect(effectType));
        // Exactly one icon is shown after any call: the goddess icon whenever the effect is not a
        // devil effect.
        _goddessIcon.SetActive(!_devilIcon.activeSelf);
    }
}
