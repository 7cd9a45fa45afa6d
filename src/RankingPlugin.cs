/*
 * Component added by RankingManager; its methods only write the given leaderboard data to the
 * Unity log.
 */
using UnityEngine;

public class RankingPlugin : NativePlugin {

	public void Init() {
	}
	
	public void ShowLeaderBoard() {
		Debug.Log("ShowLeaderBoard");
	}
	
	
	public void ReportScore(string leaderboardID, int currentScore) {
		Debug.Log(leaderboardID + ", スコア:" + currentScore);
	}
}
