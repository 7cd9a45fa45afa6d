/*
 * Result-screen return button that lowers its icon while held and, on click, shows an interstitial
 * ad before moving to the Title scene.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class GameOverReturnButtonAssistant : ChangeImageButtonAssistant
{
	#region Serialize variable

	[SerializeField]
	private Image _icon;

	#endregion

	protected override void Awake()
	{
		base.Awake();

		// The resting height is read once here. Press-down lowers the icon 8 units only when the
		// button is interactable, and press-up always restores it.
		var topPosY = _icon.transform.localPosition.y;
		var underPosY = topPosY - 8;

		OnPressDown += () => {
			if (Interactable) _icon.transform.SetLocalPositionY(underPosY);
		};
		OnPressUp += () => {
			_icon.transform.SetLocalPositionY(topPosY);
		};
	}
	
	protected override void Click()
	{
		base.Click();

		SingletonMonoBehaviour<InterstitialAdManager>.Instance.Show();
		SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Title", 999);
	}
}
