/*
 * After the base click behaviour runs, this button moves to the Book scene.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ToBookButtonAssistant : ChangeImageButtonAssistant
{
    protected override void Click()
    {
        // Base呼出
        base.Click();

        // 図鑑シーンへ
        SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Book");
    }
}
