/*
 * Runs turns as a state machine that Update polls. In InputWait it reads the operation handler and
 * either lets a facility act or begins a turn: every enemy picks its action, the player's attack
 * comes before the enemies' attacks, moves play over several frames, ride objects on the player's
 * new cell fire, and EndTurn refreshes positions, the HP label and the resume save. Stages hand
 * over through completion callbacks, and _state tells Update what to poll.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ターンの進行を管理する
/// </summary>
public class TurnManager : SingletonMonoBehaviour<TurnManager>
{
    /// <summary>
    /// ターンの状態
    /// </summary>
    public enum TurnState
    {
        InputWait,          // 入力待ち
        Attack,             // 攻撃中
        Move,               // 移動中
        RideObjectAction,   // 配置型オブジェクトの行動中
        FacilityAction,     // 施設の行動中
        DeadPlayer,         // プレイヤー死亡
    }

    /// <summary>
    /// Update acts only in InputWait and Move. The other states wait for a completion callback, and
    /// in DeadPlayer nothing here moves the state on.
    /// </summary>
    private TurnState _state = TurnState.InputWait;
    public TurnState State
    {
        get { return _state; }
    }

    private void Start()
    {
        // 切れた石像の効果を知らせる
        if (TmpData.Entity.IsExpiredCurse || TmpData.Entity.IsExpiredBlessing)
        {
            // If both flags are set, only the curse message shows; both are cleared so the notice
            // appears once.
            DungeonInfoWindowManager.Instance.SetInfo(TextData.Entity.Get(TmpData.Entity.IsExpiredCurse ? "ExpireCurse" : "ExpireBlessing"));
            TmpData.Entity.IsExpiredCurse = false;
            TmpData.Entity.IsExpiredBlessing = false;
        }

        // 死んだまま中断していたら墓石からコンティニューを聞く
        if (DungeonData.DataStruct.IsDeadPlayer)
        {
            MapManager.Instance.CharacterChunk.Player.ChangeTompstone(true);
            DeadPlayer();
        }
    }

    private void Update()
    {
        if (_state == TurnState.InputWait)
        {
            UpdateInputWait();
        }
        else if (_state == TurnState.Move)
        {
            // 移動は数フレームかけて行う
            if (MovingExecutor.IsExecuting)
            {
                MovingExecutor.Execute();
            }
            // Checked again after Execute, so the frame that completes the last move also finishes
            // the turn.
            if (!MovingExecutor.IsExecuting)
            {
                FinishedMove();
            }
        }
    }

    /// <summary>
    /// 入力待ち：操作を読んでプレイヤーの行動を決める
    /// </summary>
    private void UpdateInputWait()
    {
        MovingOperationHandler handler = MovingOperationHandler.Instance;
        handler.UpdateState();

        // シーン遷移中は操作しない
        if (SceneNavigator.Instance.IsFading)
        {
            return;
        }

        Player player = MapManager.Instance.CharacterChunk.Player;
        if (handler.CurrentOperationType == OperationType.Move)
        {
            // 施設（宝箱・石像）に向かったら調べる
            MapPosition nextPosition = player.CurrentMapPostion;
            nextPosition.Advance(handler.CurrentDirection);
            Facility facility = MapManager.Instance.FacilityChunk.GetInMapPosition(nextPosition);
            // A facility uses the turn alone: the player only turns to face it, no enemy acts, and
            // the facility's completion calls EndTurn.
            if (facility != null && facility.IsValid)
            {
                player.ChangeDirection(handler.CurrentDirection);
                _state = TurnState.FacilityAction;
                facility.Execute(EndTurn);
                return;
            }

            // 敵がいれば攻撃、いなければ移動（壁などで進めなければターンは進まない）
            if (!player.ShouldAttack(handler.CurrentDirection) && !player.SetNextPostionIfPossible(handler.CurrentDirection))
            {
                // A move is tried only when ShouldAttack is false. If both fail, for example
                // against a wall, the state stays InputWait and no turn passes.
                return;
            }
        }
        else if (handler.CurrentOperationType == OperationType.Wait)
        {
            // その場で1ターン待つ
            player.ResetNextAction();
        }
        else
        {
            return;
        }

        BeginTurn();
    }

    /// <summary>
    /// 敵の行動を決めて、攻撃を始める
    /// </summary>
    private void BeginTurn()
    {
        _state = TurnState.Attack;
        MovingExecutor.Init();
        AttackExecutor.Init();

        // 敵はプレイヤーの次の位置を見て行動を決める
        foreach (Enemy enemy in new List<Enemy>(MapManager.Instance.CharacterChunk.EnemyList))
        {
            // The loop runs over a copy, so changes to EnemyList during DetermineNextAction cannot
            // break it.
            enemy.DetermineNextAction();
        }

        // プレイヤーの攻撃の後に敵の攻撃
        if (MapManager.Instance.CharacterChunk.Player.NextActionType == ActionType.Attack)
        {
            // Callbacks chain the stages: player attack, enemy attacks, BeginMove, FinishedMove,
            // then EndTurn. A player who waits or moves skips the first stage.
            AttackExecutor.ExecutePlayerAttack(ExecuteEnemyAttack);
        }
        else
        {
            ExecuteEnemyAttack();
        }
    }

    private void ExecuteEnemyAttack()
    {
        // 全ての攻撃が終わってから移動
        AttackExecutor.ExecuteEnemyAttack(MapManager.Instance.CharacterChunk.EnemyList, BeginMove);
    }

    private void BeginMove()
    {
        _state = TurnState.Move;

        // プレイヤーが移動したら、移動先の配置型オブジェクトを発動させる
        Player player = MapManager.Instance.CharacterChunk.Player;
        // Decided before anyone moves, from the player's planned cell. A move onto a cell holding
        // any ride object sets the flag; an attack or a wait never does.
        RideObjectActionExecutor.NeedToExcute = player.NextActionType == ActionType.Move
            && MapManager.Instance.RideObjectChunk.GetListFromMapPostion(player.NextMapPostion).Count > 0;

        // False means nothing moves, so the turn finishes in this call instead of through Update.
        if (!MovingExecutor.Begin())
        {
            FinishedMove();
        }
    }

    private void FinishedMove()
    {
        if (RideObjectActionExecutor.NeedToExcute)
        {
            // 配置型オブジェクトは移動後の位置で動く（ターン終了時にもう一度更新する）
            MapManager.Instance.CharacterChunk.UpdateCharacterPositionList();
            _state = TurnState.RideObjectAction;
            RideObjectActionExecutor.Excute(EndTurn);
            return;
        }

        EndTurn();
    }

    /// <summary>
    /// ターン終了：表示を更新してセーブし、次の入力を待つ
    /// </summary>
    private void EndTurn()
    {
        MapManager.Instance.CharacterChunk.UpdateCharacterPositionList();
        DungeonPlayHPLabel.Instance.UpdateText();
        SingletonJsonData<ResumeData>.Entity.SaveInDungeon();
        _state = TurnState.InputWait;
    }

    /// <summary>
    /// プレイヤー死亡：墓石になってからコンティニューを聞く
    /// </summary>
    public void DeadPlayer()
    {
        // Update ignores input from now on. Start calls this method again when the loaded dungeon
        // data says the player is dead.
        _state = TurnState.DeadPlayer;
        DungeonData.DeadPlayer();
        SingletonJsonData<ResumeData>.Entity.SaveInDungeon();

        StartCoroutine(this.DelayMethod(1.0f, DungeonContinueWindow.Instance.Show));
    }
}
