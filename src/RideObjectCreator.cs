/*
 * Places a floor's ride objects. On a resumed map it recreates the stairs, switch, magic gate,
 * warp gates, artifact and traps from saved state. On a new map the stairs always appear, and the
 * other objects depend on depth, dragon status, level data and the artifacts the current job owns.
 * CreateRideObject instantiates a prefab from Resources and, unless told not to, gives it a random
 * position first. Callers with a specific cell then overwrite that position. The public helpers
 * add a magic gate, one artifact, or the whole artifact set at a given cell.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 配置オブジェクト生成
/// </summary>
public static class RideObjectCreator
{
    public static void Create(RideObjectChunk rideObjectChunk)
    {
        if (TmpData.Entity.IsRegeneratingMap)
        {
            // 階段
            Stairs stairs = CreateRideObject<Stairs>("Prefabs/RideObject/Stairs");
            // The stairs first get a random position in CreateRideObject, which the saved position
            // then replaces.
            StairsState stairsState = SingletonJsonData<ResumeData>.Entity.StairsState;
            stairs.SetPostion(stairsState.Position);
            rideObjectChunk.Add(stairs);
            // Visibility is restored from the save, not worked out again from depth or the switch.
            if (stairsState.CanSee)
            {
                stairs.Show();
            }
            else
            {
                stairs.Hide();
            }

            // スイッチ
            SwitchState switchState = SingletonJsonData<ResumeData>.Entity.SwitchState;
            if (switchState.Exists)
            {
                StairsSwitch stairsSwitch = CreateRideObject<StairsSwitch>("Prefabs/RideObject/StairsSwitch");
                stairsSwitch.SetPostion(switchState.Position);
                rideObjectChunk.Add(stairsSwitch);
                // A saved pressed switch gets one ChangePressedState call to match the saved
                // state.
                if (switchState.IsPressed)
                {
                    stairsSwitch.ChangePressedState();
                }
            }

            // 魔法陣
            MagicGateState mageGateState = SingletonJsonData<ResumeData>.Entity.MagicGateState;
            if (mageGateState.Exists)
            {
                MagicGate magicGate = CreateRideObject<MagicGate>("Prefabs/RideObject/MagicGate");
                magicGate.SetPostion(mageGateState.Position);
                rideObjectChunk.Add(magicGate);
            }

            // ワープゲート
            foreach (MapPosition mapPosition in SingletonJsonData<ResumeData>.Entity.WarpGatePositionList)
            {
                WarpGate warpGate = CreateRideObject<WarpGate>("Prefabs/RideObject/WarpGate");
                warpGate.SetPostion(mapPosition);
                rideObjectChunk.Add(warpGate);
            }

            // 宝
            ArtifactState artifactState = SingletonJsonData<ResumeData>.Entity.ArtifactState;
            if (artifactState.Exists)
            {
                Artifact artifact = CreateRideObject<Artifact>("Prefabs/RideObject/Artifact");
                artifact.SetPostion(artifactState.Position);
                rideObjectChunk.Add(artifact);
            }

            // 罠
            List<TrapInfo> trapInfoList = SingletonJsonData<ResumeData>.Entity.TrapInfoList;
            foreach (TrapInfo trapInfo in trapInfoList)
            {
                TrapTrigger trapTrigger = CreateRideObject<TrapTrigger>("Prefabs/RideObject/TrapTrigger");
                trapTrigger.SetPostion(trapInfo.Position);
                trapTrigger.SetKey(trapInfo.Key);
                rideObjectChunk.Add(trapTrigger);
            }
        }
        else 
        {
            // 階段
            Stairs stairs = CreateRideObject<Stairs>("Prefabs/RideObject/Stairs");
            rideObjectChunk.Add(stairs);
            // From hierarchy 50 the stairs start hidden and no switch is placed. Below that, level
            // data decides whether a switch is placed and the stairs are hidden.
            if(DungeonData.CurrentHerarchy >= 50)
            {
                // 見えない階段
                stairs.Hide();
            }
            else if(SingletonExcelData<LevelData>.Entity.ShouldSetSwitch())
            {
                // スイッチ
                StairsSwitch stairsSwitch = CreateRideObject<StairsSwitch>("Prefabs/RideObject/StairsSwitch");
                // This replaces the random position CreateRideObject gave the switch, with one
                // that is not the player's cell.
                stairsSwitch.SetPostion(MapPostionCalculator.GetRandomPositionNotSamePlayer());
                rideObjectChunk.Add(stairsSwitch);
                stairs.Hide();
            }

            // 魔法陣
            if (SingletonMonoBehaviour<MapManager>.Instance.IsDragonHerarchy && DungeonData.IsDeadDragon)
            {
                // On a dragon floor whose dragon is dead, hierarchy 50 gets the magic gate. Other
                // dragon floors get an artifact only if the current job does not yet hold that
                // floor's artifact key.
                if (DungeonData.CurrentHerarchy == 50)
                {
                    // 魔法陣の生成
                    CreateMagicGate(rideObjectChunk, MapPostionCalculator.GetRandomPositionNotSamePlayer());
                }
                else if(SingletonJsonData<UserData>.Entity.HasArtifact(SingletonJsonData<UserData>.Entity.CurrentJobKey, GameDataFormat.GetArtifactKey(DungeonData.CurrentHerarchy)) == false)
                {
                    // 宝の生成
                    CreateArtifact(rideObjectChunk, MapPostionCalculator.GetRandomPositionNotSamePlayer());
                }
            }

            // ワープゲート
            if(DungeonData.CurrentHerarchy  > 50)
            {
                // Three warp gate positions are collected first. A candidate within distance 5 of
                // a chosen one is redrawn: distance 4 triggers a redraw, while 5 is accepted.
                List<MapPosition> mapPositionList = new List<MapPosition>();
                for(int i = 0; i < 3; i++)
                {
                    MapPosition mapPosition = MapPostionCalculator.GetRandomPositionNotSamePlayer();
                    for (int j = 0; j < mapPositionList.Count; j++)
                    {
                        // 距離が5以内だったら場所を再度選ぶ
                        while(mapPositionList[j].GetDistance(mapPosition) < 5)
                        {
                            mapPosition = MapPostionCalculator.GetRandomPositionNotSamePlayer();
                            j = 0;
                        }
                    }
                    mapPositionList.Add(mapPosition);
                }

                foreach (MapPosition mapPosition in mapPositionList)
                {
                    WarpGate warpGate = CreateRideObject<WarpGate>("Prefabs/RideObject/WarpGate");
                    warpGate.SetPostion(mapPosition);
                    rideObjectChunk.Add(warpGate);
                }
            }

            // 罠
            int trapNum = SingletonExcelData<LevelData>.Entity.GetTrapNum();
            // Trap count comes from level data, and each trap is set up with Init rather than a
            // saved position and key.
            for (int i = 0; i < trapNum; i++)
            {
                TrapTrigger trapTrigger = CreateRideObject<TrapTrigger>("Prefabs/RideObject/TrapTrigger");
                trapTrigger.Init();
                rideObjectChunk.Add(trapTrigger);
            }
        }
    }

    /// <summary>
    /// 魔法陣生成
    /// </summary>
    public static void CreateMagicGate(RideObjectChunk rideObjectChunk, MapPosition mapPosition)
    {
        // 魔法陣の生成
        MagicGate magicGate = CreateRideObject<MagicGate>("Prefabs/RideObject/MagicGate");
        magicGate.SetPostion(mapPosition);
        rideObjectChunk.Add(magicGate);
    }

    /// <summary>
    /// 全部の宝を生成
    /// </summary>
    public static void CreateAllArtifact(RideObjectChunk rideObjectChunk, MapPosition mapPosition)
    {
        // Neighbouring cells are requested for all but one key, then mapPosition is appended last,
        // so the final key lands on the given cell. The list is indexed by artifact index, so it
        // needs at least one entry per key.
        List<MapPosition> mapPositionList = MapPostionCalculator.GetNearPositionList(mapPosition, GameDataFormat.ARTIFACT_KEY_LIST.Count - 1);
        mapPositionList.Add(mapPosition);
        for (int i = 0; i < GameDataFormat.ARTIFACT_KEY_LIST.Count; i++)
        {
            // False skips random placement, because SetKeyAndPosition sets the cell right after.
            Artifact artifact = CreateRideObject<Artifact>("Prefabs/RideObject/Artifact", false);
            artifact.SetKeyAndPosition(GameDataFormat.ARTIFACT_KEY_LIST[i], mapPositionList[i]);
            rideObjectChunk.Add(artifact);

            // 爆弾エフェクト生成
            GameObject effect = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Effect/ExplosionEffect"));
            // An explosion effect is spawned on each artifact's cell.
            effect.transform.position = mapPositionList[i].ToWorldPoistion();
        }

        // One sound plays for the whole batch, not one per artifact.
        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_TrapCallMonster", 0f, 1f);
    }

    /// <summary>
    /// 宝生成
    /// </summary>
    public static void CreateArtifact(RideObjectChunk rideObjectChunk, MapPosition mapPosition)
    {
        Artifact artifact = CreateRideObject<Artifact>("Prefabs/RideObject/Artifact", false);
        artifact.SetPostion(mapPosition);
        rideObjectChunk.Add(artifact);
    }

    /// <summary>
    /// 配置オブジェクト生成
    /// </summary>
    private static T CreateRideObject<T>(string path, bool shouldSetPosition = true) where T : RideObject
    {
        GameObject gameObject = Object.Instantiate(Resources.Load<GameObject>(path));

        if (shouldSetPosition)
        {
            // 位置決め
            gameObject.GetComponent<T>().SetPostion(MapPostionCalculator.GetRandomConfigurablePosition());
        }

        // GetComponent<T> is called again here, not cached, and returns null if the prefab's root
        // object lacks T.
        return gameObject.GetComponent<T>();
    }
}
