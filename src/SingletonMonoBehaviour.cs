/*
 * The first read of Instance for each T searches the scene, runs InitIfNeeded on the object it
 * finds and caches it. The cache is a static field, so each closed generic type has its own.
 */
using UnityEngine;

/************************************************************/
/// <summary>
/// シーン上に一つだけ存在するMonoBehaviour
/// </summary>
/************************************************************/
public class SingletonMonoBehaviour<T> : MonoBehaviourWithInit where T : MonoBehaviourWithInit
{
	//インスタンス
	private static T _instance;

	/************************************************************/
	/// <summary>
	/// シーン上のインスタンス。初めて参照された時に初期化される
	/// </summary>
	/************************************************************/
	public static T Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
				// If the scene holds no T, Instance returns null and searches again on the next
				// read.
				if(_instance != null)
				{
					_instance.InitIfNeeded();
				}
			}
			return _instance;
		}
	}
}
