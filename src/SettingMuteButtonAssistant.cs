/*
 * On or Off mute button for BGM or SE, chosen by the two serialized enums. An Off button mutes the
 * chosen manager and an On button unmutes it. Each frame Update shows the pressed sprite and
 * disables the button while its setting is already in effect or a fade is running. A pair of On
 * and Off buttons therefore works as a toggle where only the inactive one can be pressed.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SettingMuteButtonAssistant : ButtonAssistant
{
    #region Enums

    // オーディオの種類 
    private enum AudioType
    {
        BGM,    // BGM
        SE      // SE
    };

    // ボタンの種類 
    private enum ButtonType
    {
        On,     // ON
        Off     // OFF
    };

    #endregion
    #region SerializeFields

    // オーディオの種類
    [SerializeField]
    AudioType _audioType;

    // ボタンの種類
    [SerializeField]
    ButtonType _buttonType;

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

        // Comparing with Off maps an Off button to mute true and an On button to mute false.
        OnPressDown += () =>
        {
            // オーディオ
            if (_audioType == AudioType.BGM)
            {
                SingletonMonoBehaviour<BGMManager>.Instance.SetIsMute(_buttonType == ButtonType.Off);
            }
            else if (_audioType == AudioType.SE)
            {
                SingletonMonoBehaviour<SEManager>.Instance.SetIsMute(_buttonType == ButtonType.Off);
            }

            // Base呼出
            base.Click();
        };
    }

    /// <summary>
    /// Click is an empty override, so the base click behaviour runs only through the press-down
    /// handler.
    /// </summary>
    protected override void Click()
    {

    }

    protected override void Update()
    {
        // オーディオ
        var isMute = false;
      
        if (_audioType == AudioType.BGM)
        {
            isMute = SingletonMonoBehaviour<BGMManager>.Instance.IsMute;
        }
        else if (_audioType == AudioType.SE)
        {
            isMute = SingletonMonoBehaviour<SEManager>.Instance.IsMute;
        }
       
        // 色決定
        var isCurrentSetting = isMute == (_buttonType == ButtonType.Off);

        // 色の変更
        _image.sprite = isCurrentSetting ? _pushSprite : _nomalSprite;

        // タッチの有効化の設定
        SetInteractable(!SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading && !isCurrentSetting); 
    }
}
