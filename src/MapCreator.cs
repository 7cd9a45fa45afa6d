/*
 * Builds the floor and wall tiles for a map. On a resumed map it recreates each saved tile with
 * its saved sprite. Otherwise it lays a floor tile on every cell of the inclusive grid and
 * generates walls. In the wall layout, border cells are walls, each even-even inner cell is a
 * pillar, and each pillar adds one random neighbouring wall. Layouts are redrawn until enough
 * three-walled floor cells appear, with a retry cap. Special or deep floors then randomly drop
 * inner walls. The movable-position list is refreshed last.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マップ生成
/// </summary>
public static class MapCreator
{
    /// <summary>
    /// マップ作成
    /// </summary>
    public static void Create(MapTipChunk mapTipChunk, MapSize mapSize, int cornerNum)
    {
        // Saved tiles are rebuilt as they were, so cornerNum and random sprite choice play no part
        // on this path.
        if (TmpData.Entity.IsRegeneratingMap)
        {
            List<MapTipInfo> mapTipInfoList = SingletonJsonData<ResumeData>.Entity.MapTipInfoList;
            foreach (MapTipInfo mapTipInfo in mapTipInfoList)
            {
                if (mapTipInfo.IsWall)
                {
                    mapTipChunk.Add(CreateWall(mapTipInfo.Position, mapTipInfo.SpriteName));
                }
                else
                {
                    mapTipChunk.Add(CreateFloor(mapTipInfo.Position, mapTipInfo.SpriteName));
                }
            }
        }
        else
        {
            mapTipChunk.Add(CreateFloors(mapSize));

            mapTipChunk.Add(CreateWalls(mapSize, cornerNum));
        }

        // Runs after both paths so the movable list reflects the tiles just added.
        mapTipChunk.UpdateMovablePositionList();
    }

    /// <summary>
    /// 地面タイル生成
    /// </summary>
    private static List<GameObject> CreateFloors(MapSize mapSize)
    {
        List<GameObject> gameObjectList = new List<GameObject>();

        string type = SingletonMonoBehaviour<MapManager>.Instance.CurrentMapType.ToString();

        // The values are passed to DetermineFromDict as weights, 10:1:1, favouring Floor1.
        Dictionary<string, int> floorDict = new Dictionary<string, int>()
        {
            { type + "Floor1", 10 },
            { type + "Floor2", 1 },
            { type + "Floor3", 1 }
        };

        // The last boss floor weights the three floor sprites equally.
        if(SingletonMonoBehaviour<MapManager>.Instance.IsLastBossHerarchy)
        {
            floorDict = new Dictionary<string, int>
            {
                { type + "Floor1", 1 },
                { type + "Floor2", 1 },
                { type + "Floor3", 1 }
            };
        }

        // Bounds are inclusive, so Width 10 gives 11 columns, 0 through 10, the same range the
        // wall code uses.
        for (int i = 0; i <= mapSize.Width; i++)
        {
            for (int j = 0; j <= mapSize.Height; j++)
            {
                string spriteName = ProbabilityCalclator.DetermineFromDict(floorDict);
                gameObjectList.Add(CreateFloor(new MapPosition(i, j), spriteName));
            }
        }

        return gameObjectList;
    }

    // マップタイル生成
    private static GameObject CreateFloor(MapPosition mapPosition, string spriteName)
    {
        GameObject floorTip = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Floor"));
        floorTip.transform.position = mapPosition.ToWorldPoistion();
        floorTip.GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(spriteName);

        return floorTip;
    }

    /// <summary>
    /// 壁生成
    /// </summary>
    private static List<GameObject> CreateWalls(MapSize mapSize, int cornerNum)
    {
        // 角の数が満足いくまで再生成。
        List<MapPosition> wallPosList = CalcWallPosition(mapSize);    // 壁位置リスト
        int loopCount = 0;
        // Each retry draws a whole new layout. After 101 redraws it logs a warning and keeps the
        // last layout, even with too few corners.
        while (GetCornerNum(mapSize, wallPosList) < cornerNum)
        {
            wallPosList = CalcWallPosition(mapSize);
            loopCount += 1;
            if (loopCount > 100)
            {
                Debug.LogWarning("角が正常に生成できませんでした！");
                break;
            }
        }

        List<GameObject> gameObjectList = new List<GameObject>();


        string type = SingletonMonoBehaviour<MapManager>.Instance.CurrentMapType.ToString();

        Dictionary<string, int> wallDict = new Dictionary<string, int>()
        {
            { type + "Wall1", 1 },
            { type + "Wall2", 1 },
            { type + "Wall3", 1 }
        };

        Dictionary<string, int> wallEdgeDict = new Dictionary<string, int>()
        {
            { type + "WallEdge1", 1 },
            { type + "WallEdge2", 1 },
            { type + "WallEdge3", 1 }
        };

        foreach (MapPosition wallPos in wallPosList)
        {
            string spriteName = ProbabilityCalclator.DetermineFromDict(wallDict);
            // A wall with no wall at Y minus 1 gets an edge sprite instead of a plain one.
            if (wallPosList.Contains(wallPos + new MapPosition(0, -1)) == false)
            {
                spriteName = ProbabilityCalclator.DetermineFromDict(wallEdgeDict);
            }

            gameObjectList.Add(CreateWall(wallPos, spriteName));
        }
        return gameObjectList;
    }

    // 壁生成
    private static GameObject CreateWall(MapPosition mapPosition, string spriteName)
    {
        GameObject wall = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Wall"));
        wall.transform.position = mapPosition.ToWorldPoistion();
        wall.GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(spriteName);

        return wall;
    }

    /// <summary>
    /// 特定範囲内の角の数を取得
    /// </summary>
    private static int GetCornerNum(MapSize mapSize, List<MapPosition> wallPosList)
    {
        int cornerNum = 0;
        // Only floor cells are tested, and each with exactly three wall neighbours counts once.
        for (int x = 0; x <= mapSize.Width; x++)
        {
            for (int y = 0; y <= mapSize.Height; y++)
            {
                MapPosition tmpPos = new MapPosition(x, y);

                if (wallPosList.Contains(tmpPos))
                {
                    continue;
                }

                if(IsCorner(tmpPos, wallPosList))
                {
                    cornerNum += 1;
                }
            }
        }

        return cornerNum;
    }

    /// <summary>
    /// 角かどうかを判断する
    /// </summary>
    private static bool IsCorner(MapPosition mapPosition, List<MapPosition> wallPosList)
    {
        int wallAroundNum = 0;
        // Counts wall neighbours over each DirectionType value. For example, a floor cell walled
        // Top, Left and Right but open Bottom counts; one walled on all four sides does not.
        for (int i = 0; i < EnumUtility.GetTypeNum<DirectionType>(); i++)
        {
            DirectionType type = EnumUtility.NoToType<DirectionType>(i);
            MapPosition nextPosition = mapPosition;
            nextPosition.Advance(type);
            if (wallPosList.Contains(nextPosition))
            {
                wallAroundNum += 1;
            }
        }

        return wallAroundNum == 3;
    }

    /// <summary>
    /// 壁位置計算
    /// </summary>
    private static List<MapPosition> CalcWallPosition(MapSize mapSize)
    {
        List<MapPosition> wallPosList = new List<MapPosition>();

        // 追加するかわからない柱の場所
        List<MapPosition> noCertainPosList = new List<MapPosition>();
        for (int x = 0; x <= mapSize.Width; x++)
        {
            for (int y = 0; y <= mapSize.Height; y++)
            {
                // 外壁ポジション
                if (x == 0 || y == 0 || x == mapSize.Width || y == mapSize.Height)
                {
                    wallPosList.Add(new MapPosition(x, y));
                    continue;
                }

                // 柱ポジション
                if (x % 2 == 0 && y % 2 == 0)
                {
                    // Even-even inner cells become pillars; on a 10 by 10 map, x and y each take
                    // 2, 4, 6 and 8.
                    noCertainPosList.Add(new MapPosition(x, y));
                    continue;
                }
            }
        }

        // 柱の追加
        foreach (MapPosition pilePos in noCertainPosList)
        {
            // Each pillar adds one neighbouring wall. Two pillars can pick the same cell, so
            // Contains keeps it from being listed twice.
            MapPosition fellingPilePos = CalcFellingPilePosition(pilePos);
            if (wallPosList.Contains(fellingPilePos) == false)
            {
                wallPosList.Add(fellingPilePos);
            }
        }

        // リストマージ
        wallPosList.AddRange(noCertainPosList);

        // 階層に応じたパーセントで壁が消える
        float removeFromPercent = 0f;
        // Dragon and last-boss floors take precedence over depth. For example, hierarchy 35
        // removes 10%, 45 removes 15%, and below 30 nothing is removed.
        if (SingletonMonoBehaviour<MapManager>.Instance.IsDragonHerarchy || SingletonMonoBehaviour<MapManager>.Instance.IsLastBossHerarchy)
        {
            removeFromPercent = 20f;
        }
        else if (DungeonData.CurrentHerarchy >= 40)
        {
            removeFromPercent = 15f;
        }
        else if (DungeonData.CurrentHerarchy >= 30)
        {
            removeFromPercent = 10f;
        }

        if (removeFromPercent > 0f)
        {
            // Walls are filtered from a copy into a fresh list.
            List<MapPosition> tmpPosList = new List<MapPosition>(wallPosList);
            wallPosList = new List<MapPosition>();

            // The position test short-circuits before the random roll, so border walls are never
            // removed. Inner walls, pillars included, are each dropped with the chosen percentage.
            foreach (MapPosition pos in tmpPosList)
            {
                // 岩の場合は消えない。
                if (pos.X > 0 && pos.X < mapSize.Width && pos.Y > 0 && pos.Y < mapSize.Height && ProbabilityCalclator.DetectFromPercent(removeFromPercent))
                {
                    continue;
                }

                wallPosList.Add(pos);
            }
        }
        return wallPosList;
    }

    /// <summary>
    /// 丸太生成場所を計算
    /// </summary>
    private static MapPosition CalcFellingPilePosition(MapPosition pilePos)
    {
        // Every direction starts with the same weight, 100.
        Dictionary<DirectionType, int> dict = new Dictionary<DirectionType, int>() { };

        // 辞書に追加
        foreach (DirectionType type in System.Enum.GetValues(typeof(DirectionType)))
        {
            dict[type] = 100;
        }

        // 上下左右のどこに生成するか
        if (pilePos.Y != 2)
        {
            // Only pillars on row Y=2 may add their wall below. Other pillars choose among the
            // remaining directions.
            dict.Remove(DirectionType.Bottom);
        }

        // 場所を加算
        pilePos.Advance(ProbabilityCalclator.DetermineFromDict(dict));

        return pilePos;
    }
}
