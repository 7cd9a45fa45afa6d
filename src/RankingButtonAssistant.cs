/*
 * After the base click behaviour runs, this button opens the leaderboard UI through
 * RankingManager.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class RankingButtonAssistant : ChangeImageButtonAssistant
{
    protected override void Click()
    {
        // Base呼出
        base.Click();

        // ランキング表示
        SingletonMonoBehaviour<RankingManager>.Instance.ShowLeaderboardUI();
    }
}
