/*
 * Runs a turn's attacks. The player's attack goes straight to the map's player. Enemy attacks run
 * one at a time: each enemy's attack callback rescans the list from the start, and the callback
 * fires once no enemy is left with an Attack action. Because the rescan starts again from the
 * head, the chain ends only when no enemy's NextActionType is still Attack.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 攻撃実行
/// </summary>
public static class AttackExecutor
{
    /// <summary>
    /// Set by any ExecuteEnemyAttack call, even one where no enemy attacks. Only Init clears it, so
    /// it stays true for the rest of the turn.
    /// </summary>
    private static bool _isAttackedEnemy = false;
    /// <summary>
    /// 今回のターンで敵が攻撃したかをチェック
    /// </summary>
    public static bool IsAttackedEnemy
    {
        get
        {
            return _isAttackedEnemy;
        }
    }


    public static void Init()
    {
        _isAttackedEnemy = false;
    }

    /// <summary>
    /// プレイヤーの攻撃実行
    /// </summary>
    public static void ExecutePlayerAttack(Action callBack)
    {
        // 攻撃実行
        SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player.Attack(callBack);
    }

    /// <summary>
    /// 敵の攻撃実行
    /// </summary>
    public static void ExecuteEnemyAttack(List<Enemy> enemyList, Action callBack)
    {
        _isAttackedEnemy = true;
        foreach (Enemy enemy in enemyList)
        {
            if(enemy.NextActionType == ActionType.Attack)
            {
                // 攻撃
                enemy.Attack(() =>
                {
                    // 再び攻撃判定を行う
                    ExecuteEnemyAttack(enemyList, callBack);
                });
                // Stops scanning here, so only one attack runs at a time. The nested call resumes
                // the scan after this attack finishes.
                return;
            }
        }

        // 移動実行開始は全ての処理が終了した後
        if (callBack != null)
        {
            // Reached only when no enemy in the list still has an Attack action.
            callBack();
        }
    }
}
