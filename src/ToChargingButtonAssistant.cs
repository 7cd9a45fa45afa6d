/*
 * After the base click behaviour runs, this button moves to the Charging scene.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ToChargingButtonAssistant : ChangeImageButtonAssistant
{
    protected override void Click()
    {
        // Base呼出
        base.Click();

        // 課金シーンへ
        SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Charging");
    }
}
