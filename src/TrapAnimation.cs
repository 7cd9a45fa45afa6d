/*
 * Base for trap effects. Play stores the effect and completion actions and activates the object,
 * and subclasses call it first.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrapAnimation : MonoBehaviour
{
    protected System.Action _applyEffect;
    protected System.Action _callback;

    public virtual void Play(System.Action applyEffect, System.Action callback)
    {
        _applyEffect = applyEffect;
        _callback = callback;

        gameObject.SetActive(true);
    }
}
