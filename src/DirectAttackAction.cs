/*
 * Moves an attacker toward its target and back as a melee lunge, applying damage at the
 * turnaround. Begin reuses or adds the component and calls Play. Play records the start point and
 * a point midway to the target, arms a damage closure and enters Go. Update then runs Go, then
 * Back, then Wait, each leg lasting 0.075 seconds, and ends by running the callback after a
 * further delay and disabling itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DirectAttackAction : MonoBehaviour
{
    private Vector3 _startPosition;
    private Vector3 _attackPostion;
    private Action _applayDamage;
    private Action _callBack;
    private State _state = State.Wait;
    private float _duration;

    private void Update()
    {
        if(_state == State.Wait)
        {
            return;
        }

        // The clamp at zero makes each leg end exactly on its end point. Rate falls from 1 to 0
        // over a leg, so 0.0375 seconds left gives 0.5.
        _duration = Math.Max(0f, _duration - Time.deltaTime);
        float rate = _duration / 0.075f;

        if (_state == State.Go)
        {
            // At rate 0.5 the attacker is halfway to the midpoint, which is a quarter of the way
            // to the target.
            transform.position = _startPosition * rate + _attackPostion * (1f - rate);
        }
        else if(_state == State.Back)
        {
            transform.position = _startPosition * (1f - rate) + _attackPostion * rate;
        }

        if(_duration != 0f)
        {
            return;
        }

        if(_state == State.Go)
        {
            _applayDamage();
            _state     = State.Back;
            _duration  = 0.075f;
        }
        else if(_state == State.Back)
        {
            _state = State.Wait;
            // _duration is zero here, so the wait is 0.3 seconds, and the Wait state keeps Update
            // idle meanwhile.
            StartCoroutine(this.DelayMethod(0.3f - _duration, () =>
            {
                if(_callBack != null)
                {
                    _callBack();
                }

                enabled = false;
            }));
        }
    }

    public void Play(Character target, int damage, Action callBack)
    {
        _startPosition = transform.position;
        // The closure uses the recorded start, so damage comes from where the attacker stood, not
        // from its mid-lunge position.
        _applayDamage = () => target.ApplyDamage(damage, _startPosition);
        _attackPostion = (transform.position + target.transform.position) * 0.5f;
        _callBack = callBack;
        enabled = true;

        _state     = State.Go;
        _duration  = 0.075f;
    }

    public static void Begin(GameObject attacker, Character target, int damage, Action callBack)
    {
        var action = attacker.GetComponent<DirectAttackAction>();
        if(action == null)
        {
            action = attacker.AddComponent<DirectAttackAction>();
        }
        action.Play(target, damage, callBack);
    }

    enum State
    {
        Wait,
        Go,
        Back,
    }
}
