/*
 * Coin counter on the job-select screen, shown as five zero-padded digits and updated on every
 * coin change. Both subscriptions are removed once the scene's fade-out finishes, so the shared
 * user data and navigator stop calling into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobSelectCoinText : CountUpLabel<JobSelectCoinText>
{
	protected override void Init()
	{
		base.Init();

		_textFormat = "{0:D5}";
		SetValue(SingletonJsonData<UserData>.Entity.HaveCoin);
		SingletonJsonData<UserData>.Entity.OnFluctuateHaveCoin += UpdateValue;
		SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut += OnFinishedFadeOut;
	}

	private void OnFinishedFadeOut()
	{
		SingletonJsonData<UserData>.Entity.OnFluctuateHaveCoin -= UpdateValue;
		SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut -= OnFinishedFadeOut;
	}
}
