/*
 * Yes or no button of the level-reset window. The window sets its label text and click action
 * through the public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobLvResetWindowButtonAssistant : ChangeImageButtonAssistant
{
	#region Serialize variable

	public Text Text;

	#endregion

	public System.Action ClickDelegate;

	protected override void Awake()
	{
		base.Awake();

		// Without a label the press offsets are skipped, but clicks still run ClickDelegate.
		if (Text == null) return;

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

		if (ClickDelegate != null) ClickDelegate();
	}

	protected override void Update()
	{
		// Recomputed every frame: taps work only while the reset window reports IsOpened and no
		// scene fade is running.
		var isInteractable = !SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading && SingletonMonoBehaviour<JobLvResetWindow>.Instance.IsOpened;
		SetInteractable(isInteractable);
	}
}
