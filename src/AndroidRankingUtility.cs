/*
 * Wraps the Google Play plugin's sign-in, leaderboard and achievement calls so that their results
 * come back as simple bool callbacks. Auth must run first. It subscribes the two static handlers
 * to the plugin's score and achievement events, then connects. ReportScore and ReportProgress
 * store the caller's callback in a static field before sending. The matching handler then passes
 * the result's success flag to whichever callback is stored when the event arrives. When no
 * callback is given, a default one logs success or failure.
 */
using System;
using UnityEngine;

/// <summary>
/// GoogleRankingUtilityの扱いやすいようにしたもの
/// </summary>
public static class AndroidRankingUtility
{
    /// <summary>
    /// Holds the callback from the latest ReportScore call; a second call made before the first
    /// result arrives replaces it.
    /// </summary>
    static Action<bool> _reportScoreCallBack;

    static Action<bool> _reportProgressCallBack;

    /// <summary>
    ///  起動時に1回呼ぶこと!!!
    /// </summary>
    public static void Auth(Action<bool> callBack = null)
    {
        if (callBack == null)
        {
            callBack = (success) => Debug.Log(success ? "認証成功" : "認証失敗");
        }
        // スコア送信後のコールバック
        GooglePlayManager.ActionScoreSubmited -= ReportScoreCallBack;
        // Removing the handler before adding it keeps a single subscription when Auth is called
        // more than once.
        GooglePlayManager.ActionScoreSubmited += ReportScoreCallBack;
        // 進捗報告後のコールバック
        GooglePlayManager.ActionAchievementUpdated -= ReportProgressCallBack;
        GooglePlayManager.ActionAchievementUpdated += ReportProgressCallBack;
        // ログイン結果
        GooglePlayConnection.ActionConnectionResultReceived += (GooglePlayConnectionResult result) => callBack(result.IsSuccess);

        SA_Singleton<GooglePlayConnection>.Instance.Connect();//First of all, we need to connect to Google Play, login or re connect if it is needed.
    }

    /// <summary>
    /// ランキング画面を表示する
    /// </summary>
    public static void ShowLeaderboardUI()
    {
        SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
    }

    /// <summary>
    /// ランキング登録
    /// </summary>
    public static void ReportScore(string leaderboardID, long score, Action<bool> callBack = null)
    {
        if (callBack == null)
        {
            callBack = (success) => Debug.Log(success ? "スコア送信成功" : "スコア送信失敗");
        }
        // Stored before submitting, so the callback is already in place when ScoreSubmited fires.
        _reportScoreCallBack = callBack;
        SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById(leaderboardID, score);
    }

    static void ReportScoreCallBack(GP_LeaderboardResult result)
    {
        _reportScoreCallBack(result.IsSucceeded);
    }

    /// <summary>
    /// アチーブメント画面を表示する
    /// </summary>
    public static void ShowAchievementsUI()
    {
        SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
    }

    /// <summary>
    /// アチーブメントにある一定の進捗がある場合に報告する
    /// </summary>
    public static void ReportProgress(string achievementKey, Action<bool> callBack = null)
    {
        if (callBack == null)
        {
            callBack = (success) => Debug.Log(success ? "進捗送信成功" : "進捗送信失敗");
        }
        _reportProgressCallBack = callBack;
        SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(achievementKey);
    }

    static void ReportProgressCallBack(GP_AchievementResult result)
    {
        _reportProgressCallBack(result.IsSucceeded);
    }
}
