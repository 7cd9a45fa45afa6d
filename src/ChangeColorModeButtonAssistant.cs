/*
 * Button that switches the sprite manager's color mode and shows one-bit or three-bit art to match
 * the user's color mode flag. Awake picks the sprites and hooks press-down and press-up to swap
 * between the normal and pushed sprite. Click changes the mode and picks the sprites again. The
 * button's object is active only when the user data allows variable color mode.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChangeColorModeButtonAssistant : ButtonAssistant
{
    [SerializeField]
    private Sprite _oneBitButtonSprite;

    [SerializeField]
    private Sprite _oneBitButtonPushSprite;

    [SerializeField]
    private Sprite _threeBitButtonSprite;

    [SerializeField]
    private Sprite _threeBitButtonPushSprite;
    
    protected Sprite _normalSprite;
    protected Sprite _pushSprite;

    /// <summary>
    /// Records whether the pushed sprite is showing, so a sprite refresh during a press keeps the
    /// pressed look.
    /// </summary>
    private bool _isPushed;
    protected override void Awake()
    {
        base.Awake();
        UpdateUI();
        Image image = GetComponent<Image>();
        OnPressDown += () =>
        {
            // The pushed sprite is only shown while the button is interactable, but release always
            // restores the normal sprite.
            if (Interactable)
            {
                image.sprite = _pushSprite;
                _isPushed = true;
            }
        };

        OnPressUp += () =>
        {
            image.sprite = _normalSprite;
            _isPushed = false;
        };
        gameObject.SetActive(SingletonJsonData<UserData>.Entity.IsVariableColorMode);
    }

    protected override void Click()
    {
        base.Click();
        SingletonMonoBehaviour<SpriteManager>.Instance.ChangeColorMode();
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Both sprites come from the same IsColorMode flag, so calling this after ChangeColorMode
        // is what makes the button follow the new mode.
        _normalSprite = SingletonJsonData<UserData>.Entity.IsColorMode ? _threeBitButtonSprite : _oneBitButtonSprite;
        _pushSprite = SingletonJsonData<UserData>.Entity.IsColorMode ? _threeBitButtonPushSprite : _oneBitButtonPushSprite;

        if (_isPushed)
        {
            GetComponent<Image>().sprite = _pushSprite;
        }
        else
        {
            GetComponent<Image>().sprite = _normalSprite;
        }
    }
}
