/*
 * Base for map facilities: it stores a map cell, moves the object to that cell's world position,
 * has a validity flag that subclasses clear, and keeps Execute's callback for subclasses to invoke
 * later.
 */
using System;
using UnityEngine;

public class Facility : MonoBehaviour
{
    private MapPosition _postion;

    protected bool _isValid = true;

    protected System.Action _callback;

    public MapPosition Postion { get { return _postion; } }

    public bool IsValid { get { return _isValid; } }

    public virtual void Init() { }

    public void SetPostion(MapPosition mapPostion)
    {
        transform.position = mapPostion.ToWorldPoistion();
        _postion = mapPostion;
    }

    public virtual void Execute(System.Action callback)
    {
        _callback = callback;
    }
}
