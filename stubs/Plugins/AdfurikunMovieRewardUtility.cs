// Stand-in for the Adfurikun movie-reward SDK: an ad is always prepared (on start, or when asked), and
// playing it prints what would be shown and reports start, finish and close, each as the SDK does:
// MovieRewardCallback(ArrayList { status, ad network, app ID }) sent to the registered object.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus
	{
		PrepareSuccess,
		StartPlaying,
		FinishedPlaying,
		FailedPlaying,
		AdClose,
	}

	public AdfurikunMovieRewardAdConfig config;

	GameObject _srcObject;
	bool _isPrepared;

	void Start()
	{
		initializeMovieReward();
	}

	public void setMovieRewardSrcObject(GameObject srcObject)
	{
		_srcObject = srcObject;
	}

	public void initializeMovieReward()
	{
		_isPrepared = true;
		Report(ADF_MovieStatus.PrepareSuccess);
	}

	public bool isPreparedMovieReward()
	{
		return _isPrepared;
	}

	public void playMovieReward()
	{
		if (!_isPrepared)
		{
			Report(ADF_MovieStatus.FailedPlaying);
			return;
		}
		Report(ADF_MovieStatus.StartPlaying);
		Debug.Log("[Ad] a reward movie would play here");
		Report(ADF_MovieStatus.FinishedPlaying);
		Report(ADF_MovieStatus.AdClose);
	}

	void Report(ADF_MovieStatus status)
	{
		if (_srcObject == null) return;
		string appID = config == null ? "" : config.androidAppID;
		_srcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)status, "", appID });
	}
}
