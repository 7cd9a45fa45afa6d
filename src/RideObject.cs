/*
 * Base for map objects a character can step onto. It places itself at a map cell and records the
 * character about to ride it. ProcessRode stores the callback, using a no-op in place of null, and
 * raises OnRide. Subclasses call the base first, so their _callback is never null afterwards.
 */
using UnityEngine;

public class RideObject : MonoBehaviour
{
    protected Character _target;

    protected System.Action _callback;

    private MapPosition _postion;

    /// <summary>
    /// Starting with an empty handler lets Invoke run even when nothing has subscribed.
    /// </summary>
    public event System.Action OnRide = () => { };

    public MapPosition Postion { get { return _postion; } }

    public virtual void SetPostion(MapPosition mapPostion)
    {
        transform.position = mapPostion.ToWorldPoistion();
        _postion = mapPostion;
    }

    public void SetTarget(Character target)
    {
        _target = target;
    }

    public virtual void ProcessRode(System.Action callback)
    {
        _callback = callback;
        if (_callback == null)
        {
            _callback = () => { };
        }
        OnRide.Invoke();
    }
}
