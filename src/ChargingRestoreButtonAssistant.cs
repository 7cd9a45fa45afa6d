/*
 * Restores earlier purchases through the purchasing service. It shows a restoring message with no
 * button, then a success or failure note with an OK button. Until the service initializes, it uses
 * the same unavailable look as the purchase button, and it deactivates itself on wake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChargingRestoreButtonAssistant : ChargingSceneButtonAssistant
{
    protected override void Update()
    {
        // While the service is not ready, the button shows white text and the invalid sprite and
        // refuses input.
        if (!SingletonMonoBehaviour<PurchasingManager>.Instance.IsInitialized)
        {
            _text.color = Color.white;
            _image.sprite = _invaildSprite;
            SetInteractable(false);
            return;
        }

        if(_text.color == Color.white)
        {
            _text.color = Color.black;
            _image.sprite = _normalSprite;
        }

        SetInteractable(!SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading);
    }

    protected override void Awake()
    {
        base.Awake();
        // The object is hidden right after the base wiring, so the button appears only if it is
        // activated later.
        gameObject.SetActive(false);
    }

    protected override void Click()
    {
        base.Click();
        SingletonMonoBehaviour<CommonMessageWindow>.Instance.Show(SingletonExcelData<TextData>.Entity.Get("Restoring"), string.Empty);
        SingletonMonoBehaviour<PurchasingManager>.Instance.Restore(Callback);
    }

    void Callback(bool isSuccess)
    {
        Debug.Log(isSuccess);

        if(isSuccess)
        {
            SingletonMonoBehaviour<CommonMessageWindow>.Instance.Show(SingletonExcelData<TextData>.Entity.Get("RestoreSuccess"), SingletonExcelData<TextData>.Entity.Get("OK"));
        }
        else
        {
            SingletonMonoBehaviour<CommonMessageWindow>.Instance.Show(SingletonExcelData<TextData>.Entity.Get("RestoreFailure"), SingletonExcelData<TextData>.Entity.Get("OK"));
        }
    }
}
