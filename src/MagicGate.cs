/*
 * A gate that asks the player whether to warp when stepped on. Yes hides both windows, plays a
 * sound and, after half a second, moves to a new scene. If the current job holds every listed
 * artifact, it saves the dungeon and opens the event scene with key "MadKing". Otherwise it marks
 * the result as unachieved and goes to the game-over scene. No hides the prompt and returns
 * control through the callback.
 */
using UnityEngine;

public class MagicGate : RideObject
{
    public override void ProcessRode(System.Action callback)
    {
        base.ProcessRode(callback);
        // This starts true and is ANDed with each artifact, so one missing artifact makes it false
        // and an empty list leaves it true.
        bool canGoLastBoss = true;
        foreach (string key in GameDataFormat.ARTIFACT_KEY_LIST)
        {
            canGoLastBoss = canGoLastBoss && SingletonJsonData<UserData>.Entity.HasArtifact(SingletonJsonData<UserData>.Entity.CurrentJobKey, key);
        }

        System.Action yesDecision = () =>
        {
            SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Hide();
            SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.Hide();
            // The result is worked out before the prompt opens; the choice only decides whether it
            // is acted on.
            StartCoroutine(this.DelayMethod(0.5f, () =>
            {
                SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_DownStairs", 0f);
                if (canGoLastBoss)
                {
                    SingletonJsonData<ResumeData>.Entity.SaveInDungeon();
                    TmpData.Entity.EventKey = "MadKing";
                    SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Event", 999);
                }
                else
                {
                    TmpData.Entity.ResultType = ResultType.Unacheved;
                    SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("GameOver", 999);
                }
            }));
        };
        System.Action noDecision = () =>
        {
            SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Hide();
            callback.Invoke();
        };
        SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Show(SingletonExcelData<TextData>.Entity.Get("Warp"), SingletonExcelData<TextData>.Entity.Get("YES"), yesDecision, SingletonExcelData<TextData>.Entity.Get("NO"), noDecision);
    }
}
