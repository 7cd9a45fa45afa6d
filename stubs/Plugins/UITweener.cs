// Stand-in for NGUI's UITweener: runs a 0..1 factor over `duration` seconds of simulated time while
// enabled (playing), in the direction last played, then stops and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float _factor;
	bool _forward = true;

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	void Play(bool forward)
	{
		_forward = forward;
		enabled = true;
	}

	/// <summary>Puts the tween back at the start of its current direction.</summary>
	public void ResetToBeginning()
	{
		_factor = _forward ? 0f : 1f;
		OnUpdate(_factor);
	}

	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		_factor = Mathf.Clamp01(_factor + (_forward ? step : -step));
		OnUpdate(_factor);
		if (_factor == (_forward ? 1f : 0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void OnUpdate(float factor);
}
