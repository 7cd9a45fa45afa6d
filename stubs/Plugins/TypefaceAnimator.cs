// Stand-in for the TypefaceAnimator text effect: Play() runs for `duration` seconds of simulated time,
// then invokes onComplete (the per-letter animation itself is not drawn here).
using UnityEngine;
using UnityEngine.Events;

public class TypefaceAnimator : MonoBehaviour
{
	public float duration = 1f;
	public UnityEvent onComplete = new UnityEvent();

	float _elapsed;
	bool _isPlaying;

	public void Play()
	{
		_elapsed = 0f;
		_isPlaying = true;
	}

	void Update()
	{
		if (!_isPlaying) return;
		_elapsed += Time.deltaTime;
		if (_elapsed < duration) return;
		_isPlaying = false;
		onComplete.Invoke();
	}
}
