/*
 * Builds candidate position lists from MapManager's singleton chunks and picks spots from them.
 * Movable positions are a copy of the map tips' movable list minus character and facility
 * positions. Configurable positions also drop ride-object positions, and deployable positions also
 * drop each enemy's next position. The corner, near and random helpers each filter or sample one
 * of these three lists, rebuilt from current map state on every call with nothing cached. Two
 * boolean checks test one cell for blockers and test for a wall-free straight line between two
 * cells.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// マップポジションの計算
/// </summary>
public static class MapPostionCalculator
{
    /// <summary>
    /// 行動可能なマップポジションリスト
    /// </summary>
    static List<MapPosition> GetMovablePositionList()
    {
        // Copies the chunk's list so the removals below don't touch it. List.Remove drops only the
        // first equal entry and ignores positions that are absent.
        var movablePositionList = new List<MapPosition>(SingletonMonoBehaviour<MapManager>.Instance.MapTipChunk.MovablePositionList);
        foreach (var placedPosition in SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.PositionList)
        {
            movablePositionList.Remove(placedPosition);
        }
        foreach (var facility in SingletonMonoBehaviour<MapManager>.Instance.FacilityChunk.FacilityList)
        {
            movablePositionList.Remove(facility.Postion);
        }
        return movablePositionList;
    }

    /// <summary>
    /// 何かを設置可能なマップポジションリスト
    /// </summary>
    static List<MapPosition> GetConfigurablePositionList()
    {
        // Configurable means movable and also free of ride objects.
        var configurablePositionList = GetMovablePositionList();
        foreach (var rideObjectPosition in SingletonMonoBehaviour<MapManager>.Instance.RideObjectChunk.PositionList)
        {
            configurablePositionList.Remove(rideObjectPosition);
        }
        return configurablePositionList;
    }

    /// <summary>
    /// 行動可能な角のマップポジションリスト
    /// </summary>
    public static List<MapPosition> GetMovableCornerList()
    {
        var configurablePositionList = GetConfigurablePositionList();
        var movableCornerList = new List<MapPosition>();
        foreach (var configurablePosition in configurablePositionList)
        {
            // Corner candidates come from the configurable list, so occupied corners and corners
            // with ride objects are never returned.
            if (SingletonMonoBehaviour<MapManager>.Instance.MapTipChunk.IsCorner(configurablePosition))
            {
                movableCornerList.Add(configurablePosition);
            }
        }
        return movableCornerList;
    }

    /// <summary>
    /// 敵が出現できるマップポジションリスト
    /// </summary>
    public static List<MapPosition> GetDeployablePositionList()
    {
        var deployablePositionList = GetMovablePositionList();
        foreach (var enemy in SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.EnemyList)
        {
            // Removes each enemy's NextMapPostion as well, so spots that enemies are moving into
            // are excluded in addition to the occupied ones.
            deployablePositionList.Remove(enemy.NextMapPostion);
        }
        return deployablePositionList;
    }

    /// <summary>
    /// 指定したポジションから近い順に詰められた、引数のポジション数のリスト
    /// </summary>
    public static List<MapPosition> GetNearPositionList(MapPosition targetPosition, int positionNum)
    {
        var deployablePositionList = GetDeployablePositionList();
        // Removed so the target itself, at distance 0, can't lead the sorted list.
        deployablePositionList.Remove(targetPosition);

        // The comparer sorts by ascending distance. List.Sort is unstable, so positions at equal
        // distance come back in no fixed order.
        deployablePositionList.Sort((pos1, pos2) => pos1.GetDistance(targetPosition) - pos2.GetDistance(targetPosition));

        return deployablePositionList.GetPart(positionNum);
    }

    /// <summary>
    /// 指定ポジションから一定の距離ランダムに配置するポジションのリスト
    /// </summary>
    public static List<MapPosition> GetRandomNearPositionList(MapPosition targetPosition, int positionNum, int range)
    {
        var deployablePositionList = GetDeployablePositionList();
        var nearList = new List<MapPosition>();
        foreach (var deployablePosition in deployablePositionList)
        {
            //ターゲットポジションと同じだった場合と、 引数の範囲に対するポジションではないケース
            if (targetPosition == deployablePosition) continue;
            // The range is inclusive: with range 3, a position at distance 3 is kept and one at
            // distance 4 is skipped.
            if (targetPosition.GetDistance(deployablePosition) > range) continue;

            nearList.Add(deployablePosition);
        }
        return nearList.GetAndRemoveListAtRandom(positionNum);
    }


    /// <summary>
    /// ランダムなマップポジション
    /// </summary>
    public static MapPosition GetRandomMovablePosition()
    {
        var movablePositionList = GetMovablePositionList();
        // Random.Range with int arguments excludes the upper bound, so the index is valid. The
        // list must not be empty, though: Random.Range(0, 0) returns 0 and indexing then throws.
        return movablePositionList[Random.Range(0, movablePositionList.Count)];
    }

    /// <summary>
    /// 何かを設置できるランダムなマップポジション
    /// </summary>
    public static MapPosition GetRandomConfigurablePosition()
    {
        var configurablePositionList = GetConfigurablePositionList();
        return configurablePositionList[Random.Range(0, configurablePositionList.Count)];
    }

    /// <summary>
    /// プレイヤーと違うランダムなマップポジション
    /// </summary>
    public static MapPosition GetRandomPositionNotSamePlayer()
    {
        var playerPosition = SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player.CurrentMapPostion;
        var randomPosition = GetRandomConfigurablePosition();
        // This loop has no iteration cap, so it needs at least one configurable position other
        // than the player's.
        while (randomPosition == playerPosition)
        {
            randomPosition = GetRandomConfigurablePosition();
        }
        return randomPosition;
    }

    /// <summary>
    /// プレイヤーから離れたランダムなマップポジション
    /// </summary>
    public static MapPosition GetRandomPositionForAwayPlayer()
    {
        var randomPosition = GetRandomMovablePosition();
        var playerPosition = SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player.CurrentMapPostion;
        // Half-and-half weighting of the map size: a 20 by 15 map gives floor(8 + 6) = 14 as the
        // minimum distance.
        var minDistance = Mathf.FloorToInt(SingletonMonoBehaviour<MapManager>.Instance.MapSize.Width * 0.4f + SingletonMonoBehaviour<MapManager>.Instance.MapSize.Height * 0.4f);
        int counter = 0;
        // Draws from the movable list, so ride-object cells are allowed here. After 101 redraws it
        // logs a warning and returns the last draw, even if that draw is closer than minDistance.
        while (playerPosition.GetDistance(randomPosition) < minDistance)
        {
            randomPosition = GetRandomMovablePosition();
            counter++;
            if (counter > 100)
            {
                Debug.LogWarning("プレイヤーから離れた位置をうまく設定できません！");
                break;
            }
        }
        return randomPosition;
    }

    /// <summary>
    /// 対象が対象のマップポジションで行動できるか
    /// </summary>
    public static bool CanMovable(MapPosition mapPosition, Character target)
    {
        // Blocks only for a wall, a facility, or a character other than target. Ride objects are
        // not checked.
        if (SingletonMonoBehaviour<MapManager>.Instance.MapTipChunk.ExistsWallInMapPosition(mapPosition)) return false;
        if (SingletonMonoBehaviour<MapManager>.Instance.FacilityChunk.GetInMapPosition(mapPosition)) return false;
        if (SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.GetOthersInMapPosition(mapPosition, target)) return false;

        return true;
    }

    /// <summary>
    /// 対象の手前にプレイヤーがいたら
    /// </summary>
    public static bool IsPlayerExistingBeforeSpot(MapPosition startPostion, MapPosition targetPosition)
    {
        // Returns true when start and target share a row or column and no wall lies on the cells
        // strictly between them. No character is checked. Example: from (2,5) to (6,5), the gap is
        // (4,0), and k runs 1 to 3 to test x = 3, 4 and 5. Adjacent or identical positions skip
        // the loop and return true.
        var gap = targetPosition - startPostion;
        if (gap.Y == 0 || gap.X == 0)
        {
            bool isLineClear = true;
            for (int j = Mathf.Max(Mathf.Abs(gap.X), Mathf.Abs(gap.Y)) - 1, k = 1; 0 < j; j--, k++)
            {
                var checkPosition = startPostion;
                if (gap.X != 0)
                {
                    checkPosition.X += (int)(k * Mathf.Sign(gap.X));
                }
                else
                {
                    checkPosition.Y += (int)(k * Mathf.Sign(gap.Y));
                }

                if (SingletonMonoBehaviour<MapManager>.Instance.MapTipChunk.ExistsWallInMapPosition(checkPosition) == true)
                {
                    isLineClear = false;
                    break;
                }
            }
            if (isLineClear == true)
            {
                return true;
            }
        }

        return false;
    }
}
