/*
 * Drives the color-mode purchase button. It stays white-texted and disabled until the purchasing
 * service reports it is initialized, then offers a color toggle to owners or the priced purchase
 * to everyone else. A purchase shows a connecting message with no button. The callback then
 * replaces that message in the same window with a success or failure note and an OK button.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChargingBeerButtonAssistant : ChargingSceneButtonAssistant
{
    protected override void Update()
    {
        // This replaces the base Update completely, so the fade check comes last instead.
        if (!SingletonMonoBehaviour<PurchasingManager>.Instance.IsInitialized)
        {
            _text.color = Color.white;
            _image.sprite = _invaildSprite;
            SetInteractable(false);
            return;
        }

        // White text marks that the unavailable look was applied. On the first frame after
        // initialization, the black text and normal sprite are restored once.
        if(_text.color == Color.white)
        {
            _text.color = Color.black;
            _image.sprite = _normalSprite;
        }

        if(SingletonJsonData<UserData>.Entity.IsVariableColorMode)
        {
            _text.text = SingletonExcelData<TextData>.Entity.Get("ChangeColor");
        }
        else
        {
            string price = SingletonMonoBehaviour <PurchasingManager>.Instance.GetPrice(ExternalServiceConfig.PurchasingItemType.ColorMode);
            // The "TreatBeer" text is a format string whose placeholder receives the store price.
            _text.text = string.Format(SingletonExcelData<TextData>.Entity.Get("TreatBeer"), price);
        }

        SetInteractable(!SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading);
    }

    protected override void Click()
    {
        base.Click();

        if(SingletonJsonData<UserData>.Entity.IsVariableColorMode)
        {
            SingletonMonoBehaviour<SpriteManager>.Instance.ChangeColorMode();
        }

        else
        {
            // An empty button text hides the window's button, so this message cannot be dismissed
            // until Callback shows the next one.
            SingletonMonoBehaviour<CommonMessageWindow>.Instance.Show(SingletonExcelData<TextData>.Entity.Get("Connecting"), string.Empty);
            SingletonMonoBehaviour<PurchasingManager>.Instance.Purchase(ExternalServiceConfig.PurchasingItemType.ColorMode, Callback);
        }
    }

    void Callback(bool isSuccess, string log)
    {
        Debug.Log(isSuccess + " : " + log);
        if(isSuccess)
        {
            SingletonMonoBehaviour<CommonMessageWindow>.Instance.Show(SingletonExcelData<TextData>.Entity.Get("PurchaseSuccess"), SingletonExcelData<TextData>.Entity.Get("OK"));
        }
        else
        {
            SingletonMonoBehaviour<CommonMessageWindow>.Instance.Show(SingletonExcelData<TextData>.Entity.Get("PurchaseFailure"), SingletonExcelData<TextData>.Entity.Get("OK"));
        }
        
    }
}
