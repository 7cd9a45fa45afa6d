// Stand-in for iTween (Hash, ShakePosition, Stop): a component that shakes its object's position by up to
// x/y/z for `time` seconds of simulated time, puts it back, then sends `oncomplete` to the object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 _amount;
	Vector3 _start;
	float _time;
	float _elapsed;
	string _onComplete;
	bool _stopped;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween._amount = new Vector3(Arg(args, "x"), Arg(args, "y"), Arg(args, "z"));
		tween._time = Arg(args, "time");
		tween._onComplete = args["oncomplete"] as string;
		tween._start = target.transform.position;
	}

	static float Arg(Hashtable args, string key)
	{
		return args[key] == null ? 0f : System.Convert.ToSingle(args[key]);
	}

	public static void Stop(GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween>())
		{
			tween._stopped = true;
			Destroy(tween);
		}
	}

	void Update()
	{
		if (_stopped) return;
		_elapsed += Time.deltaTime;
		if (_elapsed < _time)
		{
			// The shake dies down over the time.
			float left = 1f - _elapsed / _time;
			transform.position = _start + new Vector3(Random.Range(-1f, 1f) * _amount.x, Random.Range(-1f, 1f) * _amount.y, Random.Range(-1f, 1f) * _amount.z) * left;
			return;
		}
		transform.position = _start;
		_stopped = true;
		Destroy(this);
		if (!string.IsNullOrEmpty(_onComplete)) gameObject.SendMessage(_onComplete, SendMessageOptions.DontRequireReceiver);
	}
}
