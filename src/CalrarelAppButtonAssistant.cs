/*
 * After the shared click sound, opens a fixed external store page through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class CalrarelAppButtonAssistant : ChargingSceneButtonAssistant
{
    protected override void Click ()
    {
        base.Click();
        Application.OpenURL ("https://play.google.com/store/apps/developer?id=calrarel.dalrenix");
    }
}
