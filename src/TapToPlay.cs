/*
 * Title-screen tap handler that starts a run. Taps during a scene fade are ignored; otherwise it
 * plays the button sound, resets dungeon data and goes to the Dungeon scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapToPlay : MonoBehaviour, IPointerDownHandler
{
    // タップされた時
    public void OnPointerDown(PointerEventData eventData)
    {
        // 遷移中は処理を書けない
        var isFading = SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading;
        if (isFading)
        {
            return;
        }

        // SE
        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_Button");

        // ダンジョンデータのリセット
        DungeonData.Reset(false);

        // 最初のアーティファクトを持っているか
        var haveFirstArtifact = SingletonJsonData<UserData>.Entity.HasArtifact(SingletonJsonData<UserData>.Entity.CurrentJobKey, "Artifact0");
        // If the current job lacks Artifact0, it is granted and registered in the book, and the
        // HowToPlay event scene opens instead. Later taps find the artifact and go to the dungeon.
        if (haveFirstArtifact)
        {
            // インゲームの遷移
            SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Dungeon");
        }
        else
        {
            // 最初のアーティファクトの登録
            SingletonJsonData<UserData>.Entity.SaveArtifact(SingletonJsonData<UserData>.Entity.CurrentJobKey, "Artifact0");

            // 図鑑の登録
            SingletonJsonData<UserData>.Entity.RegisterBook(BookType.Artifact, "Artifact0");

            // 初回イベント用の設定
            TmpData.Entity.EventKey = "HowToPlay";

            // 初回イベント
            SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Event");
        }
    }
}
