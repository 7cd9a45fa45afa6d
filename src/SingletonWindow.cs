/*
 * Base for singleton windows that slide in and out with a TweenPosition. Open activates the
 * window, plays the tween forward and raises OnOpen. Hide plays it in reverse and raises OnHide.
 * The tween's finish callback then marks the window Open, or deactivates it and marks it Close.
 */
using UnityEngine;
using System;

public class SingletonWindow<T> : SingletonMonoBehaviour<T> where T : MonoBehaviourWithInit
{

	[SerializeField]
	protected WindowState _state;
	[SerializeField]
	protected GameObject _window;
	[SerializeField]
	protected UnityEngine.UI.Text _text;
	public WindowState State { get{ return _state; } }

	/// <summary>
	/// Events start with an empty handler so they can be raised without a null check.
	/// </summary>
	public event Action OnOpen = () => {};
	public event Action OnHide = () => {};
    public bool IsOpened { get { return _state == WindowState.Open; } }
	
	protected override void Init()
	{
		base.Init();
		var tween = _window.GetComponent<TweenPosition>();
		// EventDelegate.Set replaces any finish handlers already on the tween with this one.
		EventDelegate.Set(tween.onFinished,FinishedTween);
	}
	
	protected void Open()
	{
		_state = WindowState.Opening;
		_window.SetActive(true);
		_window.GetComponent<TweenPosition>().PlayForward();
		OnOpen();
	}
	
	public virtual void Hide()
	{
		_state = WindowState.Closing;
		_window.GetComponent<TweenPosition>().PlayReverse();
		OnHide();
	}
	
	protected virtual void FinishedTween()
	{
		if(_state == WindowState.Opening)
		{
		    _state = WindowState.Open;
		}
		else if(_state == WindowState.Closing)
		{
		    _window.SetActive(false);
            _state = WindowState.Close;
		}
		else
		{
		    // Finishing a tween in any other state only logs a warning.
		    Debug.LogWarning(_state.ToString()+"はおかしい？");
		}
	}
}
