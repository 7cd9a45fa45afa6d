/*
 * Base MonoBehaviour that runs Init once, from Awake or from an earlier InitIfNeeded call,
 * whichever comes first.
 */
using UnityEngine;

/************************************************************/
/// <summary>
/// 初期化を一度だけ行うMonoBehaviour
/// </summary>
/************************************************************/
public class MonoBehaviourWithInit : MonoBehaviour
{
	//初期化済みかどうか
	private bool _isInitialized = false;

	/************************************************************/
	/// 最初に実行される関数
	/************************************************************/
	protected virtual void Awake()
	{
		// A subclass that overrides Awake must call the base for Init to run here.
		InitIfNeeded();
	}

	/************************************************************/
	/// <summary>
	/// まだ初期化していなければ初期化する
	/// </summary>
	/************************************************************/
	public void InitIfNeeded()
	{
		if(_isInitialized)
		{
			return;
		}
		// The flag is set before Init runs, so an InitIfNeeded call made inside Init returns at
		// once instead of recursing.
		_isInitialized = true;
		Init();
	}

	/************************************************************/
	/// <summary>
	/// 初期化
	/// </summary>
	/************************************************************/
	protected virtual void Init()
	{
	}
}
