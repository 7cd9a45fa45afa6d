/*
 * Confirmation window for resetting the centered job's level. Show records the job and the refund,
 * then opens the window. The yes and no buttons store the choice and hide it, and FinishedTween
 * applies a reset once the closing tween ends. The collider stays active from Show until the flow
 * finishes, and JobSelectScrollParts reads it through IsActiveCollider to ignore taps in the
 * meantime.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobLvResetWindow : SingletonWindow<JobLvResetWindow>
{
	#region Serialize variable

	[SerializeField]
	private GameObject _collider;

	[SerializeField]
	protected JobLvResetWindowButtonAssistant _yesButton;

	[SerializeField]
	protected JobLvResetWindowButtonAssistant _noButton;

	#endregion

	private string _jobKey;
	private int _returnCoin;
	private bool _shouldReset;

	public bool IsActiveCollider {
		get {
			return _collider.activeSelf;
		}
	}

	protected override void Init()
	{
		base.Init();

		_collider.SetActive(false);

		_yesButton.Text.text = SingletonExcelData<TextData>.Entity.Get("YES");
		_noButton.Text.text = SingletonExcelData<TextData>.Entity.Get("NO");

		_yesButton.ClickDelegate = () => {
			_shouldReset = true;
			Hide();
		};
		_noButton.ClickDelegate = () => {
			_shouldReset = false;
			Hide();
		};
	}

	public void Show()
	{
		_collider.SetActive(true);
		_jobKey = SingletonMonoBehaviour<JobSelectScroll>.Instance.CurrentJobKey;
		// The refund is 5 coins per level above 1. For example, level 4 returns (4-1)*5 = 15, and
		// level 0 would give -5, which is clamped to 0.
		_returnCoin = Mathf.Max(0, (SingletonJsonData<UserData>.Entity.GetLv(_jobKey) - 1) * 5);

		var jobName = SingletonExcelData<JobData>.Entity.GetName(_jobKey);
		_text.text = string.Format(SingletonExcelData<TextData>.Entity.Get("JobLvReset"), jobName);
		
		// Only a closed or closing window is reopened. In any other state the texts are refreshed,
		// but no tween or sound starts.
		if (_state == WindowState.Close || _state == WindowState.Closing)
		{
			Open();
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_OpenWIndow", GameDataFormat.SE_OPEN_WINDOW_DELAY, 1.0f);
		}
	}

	protected override void FinishedTween()
	{
		base.FinishedTween();
		// Ignores the end of any tween that leaves the window not closed; only a finished close
		// completes the flow.
		if (_state != WindowState.Close) return;

		if (!_shouldReset) {
			_collider.SetActive(false);
			return;
		}

		SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_Die");

		// The refund is added before the level is reset, and the scroll UI is refreshed after both
		// so it shows the new level.
		FlashingAnimation.Begin(SingletonMonoBehaviour<JobSelectScroll>.Instance.CenterParts.JobImage, 0.02f, 30);
		SingletonJsonData<UserData>.Entity.FluctuateCoin(_returnCoin);
		SingletonJsonData<UserData>.Entity.ResetLv(_jobKey);
		SingletonMonoBehaviour<JobSelectScroll>.Instance.UpdateUI();
		// The collider stays on for the length of the die sound, then the refund message appears.
		StartCoroutine(this.DelayMethod(AudioLength.SE_DIE, () => {
			_collider.SetActive(false);
			var returnCoinMessage = string.Format(SingletonExcelData<TextData>.Entity.Get("ReturnCoin"), _returnCoin);
			SingletonMonoBehaviour<CommonMessageWindow>.Instance.Show(returnCoinMessage, SingletonExcelData<TextData>.Entity.Get("OK"));
		}));
	}
}
