/*
 * Chooses each enemy's next action for the turn: Attack if the player is in reach, otherwise a
 * move picked by the enemy's MoveType, or Wait when no move works. All checks use the player's
 * NextMapPostion, the cell the player will occupy, so the player's action must be decided before
 * enemies'. Most strategies call SetNextPostionIfPossible, so the first direction it accepts
 * becomes the move. The ghost strategy instead takes a candidate from SetNextPostion and checks it
 * itself. The player reference is fetched lazily on first use and cached.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 敵の行動パターン決定
/// </summary>
public static class EnemyAcitonDeterminer
{
    /// <summary>
    /// Filled on the first DetermineNextAction call and never refreshed here, so it keeps pointing
    /// at the player found then.
    /// </summary>
    private static Player _player = null;

    /// <summary>
    /// 次の行動を決める。
    /// </summary>
    public static ActionType DetermineNextAction(Enemy enemy)
    {
        if (_player == null)
        {
            // 主人公取得
            _player = SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player;
        }

        // 攻撃するかどうかチェック
        if (ShouldAttack(enemy))
        {
            // Attacking takes priority over every movement pattern.
            return ActionType.Attack;
        }

        // 行動決定
        ActionType actionType = ActionType.Wait;
        // A MoveType not listed below keeps the default Wait.
        if (enemy.MoveType == EnemyMoveType.Loitering)
        {
            actionType = DetermineNextActionLoitering(enemy);
        }
        else if (enemy.MoveType == EnemyMoveType.Tracking)
        {
            actionType = DetermineNextActionTracking(enemy);
        }
        else if (enemy.MoveType == EnemyMoveType.Random)
        {
            actionType = DetermineNextActionRandom(enemy);
        }
        else if (enemy.MoveType == EnemyMoveType.RandomTracking)
        {
            actionType = DetermineNextActionRandomTracking(enemy);
        }
        else if (enemy.MoveType == EnemyMoveType.RandomStraight)
        {
            actionType = DetermineNextActionRandomStraight(enemy);
        }
        else if (enemy.MoveType == EnemyMoveType.Ghost)
        {
            actionType = DetermineNextActionGost(enemy);
        }

        return actionType;
    }

    /// <summary>
    /// 攻撃するかを決める。
    /// </summary>
    private static bool ShouldAttack(Enemy enemy)
    {
        // Direct attackers need the player's next cell to be adjacent. ThrowStraight attackers
        // need it within AttackRange and IsPlayerExistingBeforeSpot to hold.
        if (enemy.AttackType == AttackType.Direct)
        {
            // 隣接にプレイヤーがいれば攻撃する。
            if (enemy.CurrentMapPostion.IsWithAdjacent(_player.NextMapPostion))
            {
                return true;
            }
        }
        else if (enemy.AttackType == AttackType.ThrowStraight)
        {
            // The distance test runs before the line check. For example, with AttackRange 3, a
            // player 4 away is rejected at once and 3 away goes on to the line check.
            if (enemy.CurrentMapPostion.GetDistance(_player.NextMapPostion) > enemy.AttackRange)
            {
                return false;
            }

            // 主人公が範囲内にいるか
            if (MapPostionCalculator.IsPlayerExistingBeforeSpot(enemy.CurrentMapPostion, _player.NextMapPostion))
            {
                return true;
            }
        }

        // Any other AttackType never attacks through this check.
        return false;
    }

    /// <summary>
    /// 彷徨う次の行動を決める。
    /// </summary>
    private static ActionType DetermineNextActionLoitering(Enemy enemy)
    {
        // A spotted player is approached directly before falling back to wall-following.
        if (MapPostionCalculator.IsPlayerExistingBeforeSpot(enemy.CurrentMapPostion, _player.NextMapPostion))
        {
            // 前にプレイヤーがいれば移動先設定
            if (enemy.SetNextPostionIfPossible(enemy.CurrentMapPostion.GetDirection(_player.NextMapPostion)))
            {
                return ActionType.Move;
            }
        }

        // Local order right, ahead, left, back makes the enemy turn right whenever it can,
        // otherwise go straight, and reverse only as a last resort.
        foreach (DirectionType localDirection in new List<DirectionType>() { DirectionType.Right, DirectionType.Top, DirectionType.Left, DirectionType.Bottom })
        {
            DirectionType worldDirection = DirectionTypeUtility.LocalDirectionToWorldDirection(enemy.CurrentDirection, localDirection);

            // 移動先へ移動できるならば移動
            if (enemy.SetNextPostionIfPossible(worldDirection))
            {
                return ActionType.Move;
            }
        }

        return ActionType.Wait;
    }

    /// <summary>
    /// 追跡する次の行動を決める。
    /// </summary>
    private static ActionType DetermineNextActionTracking(Enemy enemy)
    {
        // These are world directions, not relative to the enemy's facing.
        List<DirectionType> directionTypeList = new List<DirectionType>() { DirectionType.Right, DirectionType.Top, DirectionType.Left, DirectionType.Bottom };
        // 主人公プレイヤーとの距離が近い順でソート
        directionTypeList.Sort(
            (aDirectionType, bDirectionType) =>
            {
                // The comparator returns the difference of the two candidate cells' distances to
                // the player, so the closest direction sorts first. For example, distances 3 and 5
                // give -2 and put the first ahead. List.Sort is not stable, so tied directions end
                // up in no fixed order.
                MapPosition aPosition = enemy.CurrentMapPostion;
                MapPosition bPosition = enemy.CurrentMapPostion;
                aPosition.Advance(aDirectionType);
                bPosition.Advance(bDirectionType);
                return aPosition.GetDistance(_player.NextMapPostion) -
                bPosition.GetDistance(_player.NextMapPostion);
            });

        foreach (DirectionType type in directionTypeList)
        {
            // 移動先へ移動できるならば移動
            if (enemy.SetNextPostionIfPossible(type))
            {
                return ActionType.Move;
            }
        }

        return ActionType.Wait;
    }

    /// <summary>
    /// ランダムな次の行動を決める。
    /// </summary>
    private static ActionType DetermineNextActionRandom(Enemy enemy)
    {
        // Directions are drawn without replacement, so each is tried at most once in random order
        // before giving up.
        List<DirectionType> directionTypeList = new List<DirectionType>() { DirectionType.Right, DirectionType.Top, DirectionType.Left, DirectionType.Bottom };

        while (directionTypeList.Count > 0)
        {
            DirectionType type = directionTypeList.GetAndRemoveAtRandom();

            // 移動先へ移動できるならば移動
            if (enemy.SetNextPostionIfPossible(type))
            {
                return ActionType.Move;
            }
        }

        return ActionType.Wait;
    }

    /// <summary>
    /// ランダムで追跡する次の行動を決める。
    /// </summary>
    private static ActionType DetermineNextActionRandomTracking(Enemy enemy)
    {
        // About 30% of calls move randomly; the rest track the player.
        if (ProbabilityCalclator.DetectFromPercent(30))
        {
            return DetermineNextActionRandom(enemy);
        }
        else
        {
            return DetermineNextActionTracking(enemy);
        }
    }

    /// <summary>
    /// 直進含むランダムな次の行動を決める。
    /// </summary>
    private static ActionType DetermineNextActionRandomStraight(Enemy enemy)
    {
        List<DirectionType> directionTypeList = new List<DirectionType>() { DirectionType.Right, DirectionType.Top, DirectionType.Left, DirectionType.Bottom };
        // Back is the world direction behind the current facing, e.g. Left when facing Right. It
        // is removed so it is tried only after every other direction fails.
        DirectionType backDirectionType = DirectionTypeUtility.LocalDirectionToWorldDirection(enemy.CurrentDirection, DirectionType.Bottom);
        directionTypeList.Remove(backDirectionType);

        while (directionTypeList.Count > 0)
        {
            DirectionType type = directionTypeList.GetAndRemoveAtRandom();

            // 移動先へ移動できるならば移動
            if (enemy.SetNextPostionIfPossible(type))
            {
                return ActionType.Move;
            }
        }

        // 後ろへ戻れるならする
        if (enemy.SetNextPostionIfPossible(backDirectionType))
        {
            return ActionType.Move;
        }
        return ActionType.Wait;
    }

    /// <summary>
    /// 幽霊用の次の行動を決める
    /// </summary>
    private static ActionType DetermineNextActionGost(Enemy enemy)
    {
        // 基本は前へ、半分の確率でランダムな方向へ移動する
        DirectionType localDirectionType = DirectionType.Top;
        // Half the time the preferred local direction becomes a random enum value instead of
        // ahead.
        if (ProbabilityCalclator.DetectFromPercent(50))
        {
            localDirectionType = EnumUtility.GetRandom<DirectionType>();
        }

        // 調査する方向リスト
        List<DirectionType> directionTypeList = new List<DirectionType>() { DirectionType.Right, DirectionType.Top, DirectionType.Left, DirectionType.Bottom };
        // The first choice is removed so later attempts draw only the other local directions, in
        // random order.
        directionTypeList.Remove(localDirectionType);

        MapSize mapSize = SingletonMonoBehaviour<MapManager>.Instance.MapSize;

        // 上下左右
        while (true)
        {
            DirectionType worldDirectionType = DirectionTypeUtility.LocalDirectionToWorldDirection(enemy.CurrentDirection, localDirectionType);

            // Only map bounds, other enemies' next cells and warp gate cells block this candidate;
            // walls are not checked here.
            MapPosition nextPosition = enemy.SetNextPostion(worldDirectionType);

            bool isAbleToMove = true;

            // マップが範囲外である
            if (!mapSize.IsInRange(nextPosition))
            {
                isAbleToMove = false;
            }

            // 敵と被っている
            foreach (Enemy othherEnemy in SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.EnemyList)
            {
                // Once blocked, the remaining enemy checks are skipped.
                if (!isAbleToMove)
                {
                    break;
                }

                // 自分とは被ってもいいのでパス
                if (othherEnemy == enemy)
                {
                    continue;
                }

                // Comparing against NextMapPostion stops this enemy from sharing a destination
                // already chosen by another enemy.
                if (othherEnemy.NextMapPostion == nextPosition)
                {
                    isAbleToMove = false;
                    break;
                }
            }

            // 幻影テレポートと被っている
            foreach (WarpGate warpGate in SingletonMonoBehaviour<MapManager>.Instance.RideObjectChunk.WarpGateList)
            {
                if (!isAbleToMove)
                {
                    break;
                }

                if (warpGate.Postion == nextPosition)
                {
                    isAbleToMove = false;
                    break;
                }
            }

            if (isAbleToMove)
            {
                return ActionType.Move;
            }

            // 全方向試して行けなければ終了
            if (directionTypeList.Count <= 0)
            {
                // At most four tries in total: the first choice plus each direction left in the
                // list.
                break;
            }

            // 次の方向を取得
            localDirectionType = directionTypeList.GetAndRemoveAtRandom();
        }

        return ActionType.Wait;
    }
}
