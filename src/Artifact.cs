/*
 * An artifact pickup on the dungeon map. Placing it picks its key from the current floor, loads
 * the matching sprite and, unless a scene fade is running, shows it and starts a flash. Stepping
 * on it shows a pickup message, saves the artifact for the current job, registers it in the book
 * and removes it from the map's ride-object chunk. It then hides itself and returns control after
 * the pickup sound's length.
 */
using System.Collections.Generic;
using UnityEngine;

public class Artifact : RideObject
{
    private string _key = string.Empty;

    /// <summary>
    /// The key comes from the current floor; SetKeyAndPosition lets a caller supply any key
    /// instead.
    /// </summary>
    public override void SetPostion(MapPosition mapPostion)
    {
        SetKeyAndPosition(GameDataFormat.GetArtifactKey(DungeonData.CurrentHerarchy), mapPostion);
    }

    public void SetKeyAndPosition(string key, MapPosition mapPostion)
    {
        base.SetPostion(mapPostion);
        _key = key;
        GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(_key);

        // During a fade the renderer keeps its existing enabled state and no flash runs.
        if (SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading)
        {
            return;
        }
        GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(this.DelayMethod(0.1f, () =>
        {
            FlashingAnimation.Begin(this.gameObject, 0.02f, 10);
        }));
    }

    public override void ProcessRode(System.Action callback)
    {
        base.ProcessRode(callback);
        string mainText = SingletonExcelData<TextData>.Entity.Get(_key);
        SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.SetInfo(string.Format(SingletonExcelData<TextData>.Entity.Get("GetArtifact"), mainText));
        SingletonJsonData<UserData>.Entity.SaveArtifact(SingletonJsonData<UserData>.Entity.CurrentJobKey, _key);
        SingletonJsonData<UserData>.Entity.RegisterBook(BookType.Artifact, _key);
        SingletonMonoBehaviour<MapManager>.Instance.RideObjectChunk.Remove(this);
        gameObject.SetActive(false);
        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_GetArtifact", 0f);
        // The delay runs on the MapManager because this object was just deactivated and cannot
        // start coroutines itself.
        SingletonMonoBehaviour<MapManager>.Instance.StartCoroutine(SingletonMonoBehaviour<MapManager>.Instance.DelayMethod(AudioLength.SE_GET_ARTIFACT, callback));
    }
}
