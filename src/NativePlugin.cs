/*
 * Base component for RankingPlugin, holding a protected AndroidJavaObject field for subclasses.
 */
using UnityEngine;
using System;

public class NativePlugin : MonoBehaviour {

	protected AndroidJavaObject _androidPlugin;

	public void Init(Func<string, IntPtr> init, string androindClassName = "") {
	}
}
