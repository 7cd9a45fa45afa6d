/*
 * Plain button that moves to the Title scene when clicked; JobSelectToTitleButtonAssistant builds
 * on it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ToTitleButtonAssistant : ButtonAssistant
{
	protected override void Click()
	{
		base.Click();

		SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Title", 999);
	}
}
