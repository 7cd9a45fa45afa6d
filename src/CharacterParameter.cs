/*
 * Holds the state every character shares: its components, the planned action and direction, the
 * attack target and the guard flag. Positions are read from and written to the transform. The HP
 * and attack getters here return 0 and ChangeCurrentHP does nothing, so Player and Enemy replace
 * them.
 */
using System;
using UnityEngine;

public class CharacterParameter : MonoBehaviour
{
    protected SpriteRenderer _spriteRenderer;
    protected SpriteAnimator _spriteAnimator;

    [SerializeField]
    protected DirectionType _nextMoveDirection;
    [SerializeField]
    protected ActionType _nextActionType;

    protected Character _attackTarget;
    protected string _attackTargetName;
    protected Action _attackCallback;

    protected bool _isGuard;

    protected DirectionType _currentDirection = DirectionType.Bottom;

    public MapPosition CurrentMapPostion
    {
        // Computed from the transform on each read, so it never goes stale; the setter moves the
        // transform.
        get { return MapPosition.WorldPoistionToMapPosition(transform.position); }
        set { transform.position = value.ToWorldPoistion(); }
    }

    public DirectionType CurrentDirection
    {
        get { return _currentDirection; }
    }

    public DirectionType NextMoveDirection
    {
        get { return _nextMoveDirection; }
    }

    public MapPosition NextMapPostion
    {
        get
        {
            MapPosition nextMapPostion = CurrentMapPostion;

            // Only a planned Move shifts the result one step; Wait or Attack give the current
            // square.
            if (_nextActionType == ActionType.Move)
            {
                nextMapPostion.Advance(_nextMoveDirection);
            }

            return nextMapPostion;
        }
    }

    public ActionType NextActionType
    {
        get { return _nextActionType; }
    }

    public virtual void ChangeCurrentHP(int value)
    {
        //Placehoder
    }

    public virtual int GetAtk()
    {
        //Placehoder
        return 0;
    }

    public virtual int GetCurrentHP()
    {
        //Placehoder
        return 0;
    }

    public virtual int GetMaxHP()
    {
        //Placehoder
        return 0;
    }
    
}
