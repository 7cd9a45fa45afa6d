// Stand-in for NGUI's EventDelegate: a callback kept in a tween's onFinished list.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback _callback;

	public EventDelegate(Callback callback) { _callback = callback; }

	/// <summary>Replaces everything in the list with this one callback.</summary>
	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	/// <summary>Runs every callback of the list (a copy, so callbacks may change the list).</summary>
	public static void Execute(List<EventDelegate> list)
	{
		foreach (var d in list.ToArray()) d._callback();
	}
}
