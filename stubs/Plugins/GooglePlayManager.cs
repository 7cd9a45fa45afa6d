// Stand-in for the Android Native plug-in's GooglePlayManager: leaderboards and achievements kept in
// memory (a leaderboard keeps the best score) and printed; the UIs print what they would show.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static event Action<GP_LeaderboardResult> ActionScoreSubmited = delegate { };
	public static event Action<GP_AchievementResult> ActionAchievementUpdated = delegate { };

	public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
	public readonly List<string> UnlockedAchievements = new List<string>();

	public void SubmitScoreById(string leaderboardId, long score)
	{
		long best;
		if (!Scores.TryGetValue(leaderboardId, out best) || score > best) Scores[leaderboardId] = score;
		Debug.Log("[Google Play] score " + score + " submitted to " + leaderboardId);
		// Success is reported every time in this stub, whereas the plug-in passes on the result
		// Google Play returns, which can be a failure.
		ActionScoreSubmited(new GP_LeaderboardResult(true));
	}

	public void ShowLeaderBoardsUI()
	{
		Debug.Log("[Google Play] leaderboards:");
		foreach (var pair in Scores) Debug.Log("  " + pair.Key + ": " + pair.Value);
	}

	public void UnlockAchievementById(string achievementId)
	{
		if (!UnlockedAchievements.Contains(achievementId)) UnlockedAchievements.Add(achievementId);
		Debug.Log("[Google Play] achievement unlocked: " + achievementId);
		ActionAchievementUpdated(new GP_AchievementResult(true));
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("[Google Play] achievements unlocked: " + string.Join(", ", UnlockedAchievements));
	}
}
