/*
 * A shared message window whose button, when it is shown, closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommonMessageWindow : SingletonWindow<CommonMessageWindow> {


    [SerializeField]
    protected CommonMessageWindowButtonAssistant _button;

    protected override void Init()
    {
        base.Init();

        _button.ClickDelegate = Hide;
    }

    /// <summary>
    /// The text and the button are set on every call, but opening and its sound happen only from a
    /// closed or closing state. A second call therefore replaces the content of an open window, and
    /// an empty or null buttonText hides the button.
    /// </summary>
    public void Show(string mainText, string buttonText)
    {
        _text.text = mainText;

        _button.Text.text = buttonText;
        _button.gameObject.SetActive(!string.IsNullOrEmpty(buttonText));

        if(_state == WindowState.Close || _state == WindowState.Closing)
        {
            Open();
            SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_OpenWIndow", GameDataFormat.SE_OPEN_WINDOW_DELAY, 1);
        }
    }
}
