using UnityEngine;
using System;

/// <summary>
/// 配置型オブジェクトの行動実行
/// </summary>
public static class RideObjectActionExecutor
{
    /// <summary>
    /// 行動実行が必要かどうか
    /// </summary>
    public static bool NeedToExcute = false;

    /// <summary>
    /// 行動実行
    /// </summary>
    public static void Excute(Action callback)
    {
        // The flag is cleared before running; TurnManager.BeginMove sets it again for the next
        // move.
        NeedToExcute = false;

        _callback = callback;

        // プレイヤーが上にあり且つ取得可能な配置型オブジェクトリストを取得
        SingletonMonoBehaviour<MapManager>.Instance.RideObjectChunk.ExtractFromCharacter(SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player);

        // 配置型オブジェクトの機能を順に発動
        ActExtractionRideObject();
    }

    private static Action _callback;

    /// <summary>
    /// 抽出した配置型オブジェクトの機能を発動させる。
    /// </summary>
    private static void ActExtractionRideObject()
    {
        RideObject rideObject = SingletonMonoBehaviour<MapManager>.Instance.RideObjectChunk.GetExtractionObject();
        if (rideObject == null)
        {
            _callback();
            return;
        }

        // 効果発動
        rideObject.ProcessRode(ActExtractionRideObject);
    }
}
