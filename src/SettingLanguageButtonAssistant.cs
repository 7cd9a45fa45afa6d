/*
 * Language choice button. Pressing it stores its language in SettingData. Each frame it shows the
 * pressed sprite, and it is disabled while its language is current or a scene fade is running.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SettingLanguageButtonAssistant : ButtonAssistant
{
    #region SerializeFields
    // 言語切り替え
    [SerializeField]
    private LanguageType _languageType;

    // 押されているときのスプライト
    [SerializeField]
    Sprite _pushSprite;
    #endregion
    #region PrivateFields
    // 元のスプライト
    private Sprite _nomalSprite;

    // Imageコンポーネント
    private Image _image;
    #endregion

    protected override void Awake()
    {
        base.Awake();

        // コンポーネント取得
        _image = GetComponent<Image>();

        // 最初の色を登録
        _nomalSprite = _image.sprite;

        // 押下時の処理
        OnPressDown += () =>
        {
            // 設定データの更新
            var settingData = SingletonJsonData<SettingData>.Entity;
            settingData.LanguageType = _languageType;

            // Base呼出
            base.Click();
        };
    }
    
    /// <summary>
    /// Click is an empty override, so the base click behaviour runs only through the press-down
    /// handler set in Awake.
    /// </summary>
    protected override void Click()
    {
    }

    protected override void Update()
    {
        // 言語が現在のやつか？
        var isCurrentLanguage = SingletonJsonData<SettingData>.Entity.LanguageType == _languageType;

        // 色の変更
        _image.sprite = isCurrentLanguage ? _pushSprite : _nomalSprite;

        // タッチの有効化の設定
        SetInteractable(!SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading && !isCurrentLanguage);
    }
}
