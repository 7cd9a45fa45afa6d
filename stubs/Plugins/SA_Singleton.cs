// Stand-in for the Android Native plug-in's SA_Singleton<T>: the one T in the scene, created on an
// object of its own (kept across scene loads) when there is none.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null) _instance = FindObjectOfType<T>();
			if (_instance == null)
			{
				var go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}

	public static T instance { get { return Instance; } }
}
