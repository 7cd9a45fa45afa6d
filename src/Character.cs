/*
 * Shared behaviour for the player and enemies: turning, planning a move, running a melee attack
 * and taking damage. SetNextPostion plans a move by recording Move and a direction, and the plan
 * is undone to Wait when MapPostionCalculator rejects the square. An attack runs only when
 * _nextActionType is already Attack and _attackTarget is set. Attack has the target roll its
 * guard, then BeginAttackAction starts the animation, and the end of that animation calls
 * FinishedAttackAction. Damage lowers HP and then either kills the character or shakes it.
 */
using System;
using UnityEngine;

public class Character : CharacterParameter
{

    public virtual void Init()
    {
        _spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        _spriteAnimator = gameObject.AddComponent<SpriteAnimator>();
    }

    public virtual void ResetNextAction()
    {
        _nextActionType = ActionType.Wait;
        
    }

    public virtual void ChangeDirection(DirectionType directionType)
    {
        _currentDirection = directionType;
        _spriteAnimator.Play(directionType.ToString());
    }

    public virtual bool SetNextPostionIfPossible(DirectionType directionType)
    {
        // SetNextPostion marks the move before this check, so a rejected square has to be undone
        // here; _nextMoveDirection still keeps the rejected direction.
        if (!MapPostionCalculator.CanMovable(SetNextPostion(directionType), this))
        {
            ResetNextAction();
            return false;
        }

        return true;
    }

    public virtual MapPosition SetNextPostion(DirectionType directionType)
    {
        ShakeAction.StopIfneeded(gameObject);
        _nextActionType = ActionType.Move;
        _nextMoveDirection = directionType;

        // The getter reads the transform and this copy is never written back through the setter,
        // so advancing it plans the step without moving the sprite.
        var nextPostion = CurrentMapPostion;
        nextPostion.Advance(_nextMoveDirection);
        
        return nextPostion;
    }

    public virtual void Attack(Action callBack)
    {
        // Ignored unless an attack was planned, by ShouldAttack or DetermineNextAction; the plan
        // is cleared before the animation starts, so a second call does nothing.
        if(_nextActionType != ActionType.Attack)
            return;


        _attackCallback = callBack;
        ResetNextAction();
        ShakeAction.StopIfneeded(gameObject);

        ChangeDirection(CurrentMapPostion.GetDirection(_attackTarget.CurrentMapPostion));
        // Draw behind the target when standing higher on the grid (larger Y) and in front
        // otherwise; FinishedAttackAction puts the order back to 0.
        _spriteRenderer.sortingOrder = CurrentMapPostion.Y > _attackTarget.CurrentMapPostion.Y ? -1 : 1;

        //If attack target guards against attack, his guard SE is played.
        if (_attackTarget.DetermineGuard())
        {
            SEManager.Instance.PlaySE("SE_Guard");
        }
        else
        {
            SEManager.Instance.PlaySE("SE_Attack");
        }

        // The guard roll above must come first, because the target's ApplyDamage reads the
        // _isGuard flag it set.
        BeginAttackAction();
    }

    protected virtual void BeginAttackAction()
    {
        DirectAttackAction.Begin(this.gameObject, _attackTarget, GetAtk(), FinishedAttackAction);
    }

    protected virtual void FinishedAttackAction()
    {
        // Restores the neutral draw order that Attack changed; both overrides call this before
        // their own work.
        _spriteRenderer.sortingOrder = 0;
    }

    protected virtual bool DetermineGuard()
    {
        // Base characters never guard; overrides may set _isGuard, which the same object's
        // ApplyDamage reads.
        _isGuard = false;

        return _isGuard;
    }

    public virtual void ApplyDamage(int damage, Vector3 attackerPostion)
    {
        // A damage of 0, as after a guard, still shows a label and still shakes the character if
        // it survives; a death returns before the shake.
        ChangeCurrentHP(-damage);
        DungeonUICreator.Instance.CreateDamageLabel(damage, transform.position);

        // If character is dead, call Die Method
        if(GetCurrentHP() <= 0)
        {
            Die();
            return;
        }

        ShakeAction.Begin(this.gameObject, attackerPostion);
    }

    protected virtual void Die()
    {

    }
}
