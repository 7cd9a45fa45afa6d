/*
 * Singleton component that signs in during Init and routes leaderboard and achievement requests to
 * AndroidRankingUtility, mapping enum types to keys through ExternalServiceConfig. A login flag,
 * set by the sign-in callback, gates every request. Reports are dropped while logged out, and the
 * UI methods start a new sign-in instead of opening. Report results reach subscribers through the
 * two public events.
 */
using UnityEngine;
using System;

/// <summary>
/// 外部サービスで使うランキング・アチーブメント機能のマネージャー
/// </summary>
public class RankingManager : SingletonMonoBehaviour<RankingManager> 
{
	RankingPlugin _rankingPlugin;
	bool _isLogin = false;
	
	/// <summary>
	/// Starting each event with an empty handler lets it be passed on and invoked even when nothing
	/// has subscribed.
	/// </summary>
	public event Action<bool> ReportScoreCallBack = (a) => {};
	public event Action<bool> ReportProgressCallBack = (a) => {};
	
	/// <summary>
	///  シーンの最初などで呼び出すこと
	/// </summary>
	protected override void Init () {
        base.Init();
		if(_rankingPlugin == null) {
			_rankingPlugin = gameObject.AddComponent<RankingPlugin>();
    		_rankingPlugin.Init();
		}
		Auth();
	}

	/// <summary>
	/// ランキングログイン
	/// </summary>
	void Auth()
	{
		Action<bool> callBack = (success) => {
			_isLogin = success;
			Debug.Log(success ? "ログイン成功" : "ログイン失敗");
		};

		
		AndroidRankingUtility.Auth(callBack);
	}
	
	/// <summary>
	///  まだ未ログインならログイン処理を走らせる	
	/// </summary>
	bool AuthIfNeeded()
	{
		// Returns true when it has just started a sign-in, so callers stop instead of opening UI
		// before login completes.
		if(!_isLogin) {
			Auth();
			return true;
		}
		return false;
	}

	/// <summary>
	/// ランキング情報表示
	/// </summary>
	public void ShowLeaderboardUI() 
	{
		if(AuthIfNeeded()) return;
		
		Debug.Log("ShowLeaderboardUI");
		AndroidRankingUtility.ShowLeaderboardUI();
	}


	/// <summary>
	/// ランキング情報送信
	/// </summary>
	public void ReportScore(ExternalServiceConfig.RankingType rankingType, int score)
	{
		if(!_isLogin) return;

		string key = ExternalServiceConfig.RANKINGY_KEY_DICT[rankingType];

		Debug.Log(key + "に" + score + "を送信");
		// The event's current delegate is passed, so handlers added after this call do not receive
		// this result.
		AndroidRankingUtility.ReportScore(key, score, ReportScoreCallBack);
	}
	
	
	/// <summary>
	/// アチーブメント画面表示
	/// </summary>
	public void ShowAchievementsUI()
	{
		if(AuthIfNeeded()) return;
		
		Debug.Log("ShowAchievementsUI");
		AndroidRankingUtility.ShowAchievementsUI();
	}

	/// <summary>
	/// アチーブメント進捗送信
	/// </summary>
	public void ReportProgress(ExternalServiceConfig.AchievementType achievementType, float percent)
	{
		if(!_isLogin) return;

		string key = ExternalServiceConfig.ACHIEVEMENT_KEY_DICT[achievementType];
		// Only a full 100 unlocks the achievement; for example, 99.5 reports false to subscribers
		// without contacting the service.
		if(percent >= 100) {
			AndroidRankingUtility.ReportProgress(key, ReportProgressCallBack);
		} else {
			ReportProgressCallBack(false);
		}
	}

}
