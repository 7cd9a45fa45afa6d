/*
 * After the splash screen ends, a zero-delay callback restores dungeon and resume data into
 * TmpData and moves to the saved scene. If the saved scene is not one of the four listed, it moves
 * to Title instead.
 */
using UnityEngine;

/// <summary>
/// レジューム（セーブしたところから）するだけ
/// </summary>
public class LoadToTitle : MonoBehaviour
{
    bool _isWaiting = true;

    void Update()
    {
        if (Application.isShowingSplashScreen) return;
        if (_isWaiting == false) return;
        // Cleared before scheduling, so later frames never start a second resume.
        _isWaiting = false;

        StartCoroutine(this.DelayMethod(0f, () =>
        {
            string nextScene = SingletonJsonData<ResumeData>.Entity.LastSceneName;
            if (!nextScene.AnyEqual("Dungeon", "Event", "GameClear", "GameOver")) nextScene = "Title";

            DungeonData.Resume();

            TmpData.Entity.EventKey = SingletonJsonData<ResumeData>.Entity.EventKey;
            TmpData.Entity.ResultType = SingletonJsonData<ResumeData>.Entity.ResultType;

            TmpData.Entity.IsRegeneratingMap = nextScene == "Dungeon";
            TmpData.Entity.IsStartingGameOver = nextScene == "GameOver";

            //ゲーム開始
            SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene(nextScene, 999, false);
        }));
    }
}
