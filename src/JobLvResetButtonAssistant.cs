/*
 * Reset button in the artifact window. Each time the window opens, it is enabled only if the
 * centered job's level is above 1. A click hides the window and opens the level-reset confirmation
 * 0.4 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class JobLvResetButtonAssistant : ChangeImageButtonAssistant
{
	#region Serialize variable

	[SerializeField]
	protected Text _text;

	#endregion

	private float _topPosY;
	private float _underPosY;

	protected override void Awake()
	{
		base.Awake();

		_text.text = SingletonExcelData<TextData>.Entity.Get("Reset");

		// FontUtility.CurrentDiff shifts the label's resting height, and the pressed height is 8
		// units below it.
		_topPosY = _text.transform.localPosition.y + FontUtility.CurrentDiff;
		_underPosY = _topPosY - 8;
		_text.transform.SetLocalPositionY(_topPosY);

		SingletonMonoBehaviour<ArtifactWindow>.Instance.OnOpen += OnOpenArtifactWindow;
		SingletonMonoBehaviour<ArtifactWindow>.Instance.OnHide += OnHideArtifactWindow;

		OnPressDown += () => {
			if (Interactable) _text.transform.SetLocalPositionY(_underPosY);
		};
		OnPressUp += () => {
			_text.transform.SetLocalPositionY(_topPosY);
		};
	}
	
	protected override void Click()
	{
		base.Click();
		SingletonMonoBehaviour<ArtifactWindow>.Instance.Hide();
		SingletonMonoBehaviour<JobLvResetWindow>.Instance.StartCoroutine(
			this.DelayMethod(0.4f, SingletonMonoBehaviour<JobLvResetWindow>.Instance.Show)
		);
	}

	private void OnOpenArtifactWindow()
	{
		// raycastTarget serves as the enabled flag. At level 0 or 1 there is nothing to reset, so
		// the button turns grey and its label sits midway between the raised and pressed heights.
		_image.raycastTarget = SingletonJsonData<UserData>.Entity.GetLv(SingletonMonoBehaviour<JobSelectScroll>.Instance.CurrentJobKey) > 1;
		_image.sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(_image.raycastTarget ? "ContinueCoinButton" : "InvalidButton");
		_text.color = _image.raycastTarget ? Color.black : Color.white;
		_text.transform.SetLocalPositionY(_image.raycastTarget ? _topPosY : (_topPosY + _underPosY) * 0.5f);
	}

	private void OnHideArtifactWindow()
	{
		// Stops taps once the window hides; OnOpenArtifactWindow re-evaluates them on the next
		// open.
		_image.raycastTarget = false;
	}
}
