/*
 * Animates a turn's movement. Begin collects the player and each enemy whose next action is Move,
 * turns them to face the move, stores their start and goal world positions, and resets their
 * pending action. Execute is then called again each frame; Begin makes the first call. Each call
 * moves every target along a straight line over DURATION seconds until IsExecuting becomes false.
 * IsMoved is set by any Begin call, even one with no movers, and only Init clears it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 移動実行
/// </summary>
public static class MovingExecutor
{
    /// <summary>
    /// 移動したかチェック
    /// </summary>
    private static bool _isMoved = false;
    public static bool IsMoved
    {
        get
        {
            return _isMoved;
        }
    }

    /// <summary>
    /// 移動実行してるかチェック
    /// </summary>
    private static bool _isExecuting = false;
    public static bool IsExecuting
    {
        get
        {
            return _isExecuting;
        }
    }

    /// <summary>
    /// Null until the first Begin, so Execute must not run before Begin has been called.
    /// </summary>
    private static List<Target> _targetList = null;
    /// <summary>
    /// Seconds left in the current move, counting down from DURATION to 0.
    /// </summary>
    private static float _duration = 0f;
    private const float DURATION = 0.2f;

    // 移動目標構造体
    private struct Target
    {
        public GameObject GameObject;
        public Vector3 StartPosition;
        public Vector3 GoalPosition;

        public Target(GameObject gameObject, Vector3 startPosition, Vector3 goalPosition)
        {
            GameObject = gameObject;
            StartPosition = startPosition;
            GoalPosition = goalPosition;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public static void Init()
    {
        _isMoved = false;
    }

    /// <summary>
    /// 移動目標に追加
    /// </summary>
    private static void AddTargetList(Character character)
    {
        // 向き変更
        character.ChangeDirection(character.NextMoveDirection);

        // Start and goal are read before ResetNextAction below and stored as Vector3 values, so
        // the path is fixed for this animation.
        _targetList.Add(new Target(character.gameObject, character.CurrentMapPostion.ToWorldPoistion(), character.NextMapPostion.ToWorldPoistion()));

        // 移動完了としてリセットする。
        character.ResetNextAction();
    }

    /// <summary>
    /// 開始処理
    /// </summary>
    public static bool Begin()
    {
        _isMoved = true;
        _targetList = new List<Target>();

        // 主人公移動実行
        Player player = SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player;
        // 敵移動実行
        List<Enemy> enemyList = SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.EnemyList;

        // 主人公の行動が移動ならば
        if (player.NextActionType == ActionType.Move)
        {
            AddTargetList(player);
        }

        foreach (Enemy enemy in enemyList)
        {
            // 敵の行動が移動ならば
            if (enemy.NextActionType == ActionType.Move)
            {
                AddTargetList(enemy);
            }
        }

        // 1体も移動してなければ、移動は無かった。
        if (_targetList.Count == 0)
        {
            // No animation starts when nothing moves, and the caller gets false.
            return false;
        }

        // 開始
        _isExecuting = true;
        _duration = DURATION;
        // The first step already advances by this frame's deltaTime.
        Execute();

        return true;
    }

    /// <summary>
    /// 実行処理
    /// </summary>
    public static void Execute()
    {
        // Clamped at 0 so the last frame lands exactly on the goal. For example, 0.05 s left and a
        // 0.08 s frame gives 0, and proportion becomes 1.
        _duration = Mathf.Max(0f, _duration - Time.deltaTime);

        // 経過してる割合
        float proportion = (DURATION - _duration) / DURATION;
        // With 0.15 s left, proportion is (0.2 - 0.15) / 0.2 = 0.25, so each object sits a quarter
        // of the way from start to goal.
        foreach (Target target in _targetList)
        {
            // 目的地とスタート地点の割合で移動
            target.GameObject.transform.position = target.StartPosition * (1 - proportion) + target.GoalPosition * proportion;
        }

        // 時間が0になったら実行終了
        _isExecuting = _duration != 0;
    }
}
