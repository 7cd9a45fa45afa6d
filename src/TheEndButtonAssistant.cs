/*
 * Button labelled from the "TheEnd" text entry that moves to the GameOver scene when clicked. Its
 * label drops 8 units while held and interactable, and returns on release.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class TheEndButtonAssistant : ChangeImageButtonAssistant
{
	#region Serialize variable

	public Text Text;

	#endregion

	protected override void Awake()
	{
		base.Awake();

		Text.text = SingletonExcelData<TextData>.Entity.Get("TheEnd");

		// The resting height includes the font offset and is applied immediately.
		var topPosY = Text.transform.localPosition.y + FontUtility.CurrentDiff;
		var underPosY = topPosY - 8;
		Text.transform.SetLocalPositionY(topPosY);

		OnPressDown += () => {
			if (Interactable) Text.transform.SetLocalPositionY(underPosY);
		};
		OnPressUp += () => {
			Text.transform.SetLocalPositionY(topPosY);
		};
	}
	
	protected override void Click()
	{
		base.Click();

		SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("GameOver", 999);
	}
}
