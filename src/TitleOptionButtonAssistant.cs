/*
 * After the base click behaviour runs, this button moves to the Option scene.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class TitleOptionButtonAssistant : ButtonAssistant
{
    protected override void Click()
    {
        base.Click();

        // オプションシーンへ
        SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Option");
    }
}
