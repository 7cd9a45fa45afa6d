/*
 * Moves between scenes behind a full-screen sprite: MoveScene sets its colour and draw order,
 * raises the start event and starts a coroutine that fades the sprite in, loads the scene, waits a
 * frame, records the new name and fades back out, raising an event after each step. _isFading
 * blocks new moves until the fade-in has ended.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/************************************************************/
/// <summary>
/// フェードを挟んでシーンを遷移させるマネージャー
/// </summary>
/************************************************************/
public class SceneNavigator : SingletonMonoBehaviour<SceneNavigator>
{
	//フェードアウト、フェードインそれぞれにかける時間
	private const float FADE_TIME = 0.5f;

	//画面を覆うフェード用のスプライト
	[SerializeField]
	private SpriteRenderer _fadeRenderer;

	//フェード中かどうか
	private bool _isFading = false;

	//現在のシーン名
	private string _currentSceneName;

	//遷移開始時(次のシーン名)、フェードアウト完了時、シーン読込完了時(SceneNoのシーン番号)、フェードイン完了時
	public event Action<string> OnBeginMoveScene = delegate {};
	/// <summary>
	/// Each event starts with an empty delegate so it can be raised without a null check.
	/// </summary>
	public event Action OnFinishedFadeOut = delegate {};
	public event Action<int> OnLoadedScene = delegate {};
	public event Action OnFinishedFadeIn = delegate {};

	public bool IsFading
	{
		get{return _isFading;}
	}

	public string CurrentSceneName
	{
		get{return _currentSceneName;}
	}

	/************************************************************/
	/// <summary>
	/// 初期化
	/// </summary>
	/************************************************************/
	protected override void Init()
	{
		base.Init();
		_currentSceneName = SceneManager.GetActiveScene().name;
	}

	/************************************************************/
	/// <summary>
	/// シーンを遷移させる。sortingOrderはフェードの描画順(999で全ての前面)、isWhiteなら白でフェード
	/// </summary>
	/************************************************************/
	public void MoveScene(string nextSceneName, int sortingOrder = 0, bool isWhite = false)
	{
		//遷移中なら何もしない
		if(_isFading){return;}

		// Set before any yield, so a second call in the same frame is ignored.
		_isFading = true;
		_fadeRenderer.sortingOrder = sortingOrder;
		// Alpha starts at 0, so the fade-out always begins from clear whichever colour is chosen.
		_fadeRenderer.color = isWhite ? new Color(1f, 1f, 1f, 0f) : new Color(0f, 0f, 0f, 0f);

		OnBeginMoveScene(nextSceneName);
		StartCoroutine(Fade(nextSceneName));
	}

	/************************************************************/
	/// <summary>
	/// フェードアウト、シーン読込、フェードイン
	/// </summary>
	/************************************************************/
	private IEnumerator Fade(string nextSceneName)
	{
		yield return StartCoroutine(ChangeAlpha(1f));
		OnFinishedFadeOut();

		SceneManager.LoadScene(nextSceneName);
		//読込は次のフレームで完了する
		yield return null;
		// Set after the frame wait, so OnLoadedScene handlers see the new name; the build index
		// comes from the now active scene.
		_currentSceneName = nextSceneName;
		OnLoadedScene(SceneManager.GetActiveScene().buildIndex);

		yield return StartCoroutine(ChangeAlpha(0f));
		// Cleared before OnFinishedFadeIn, so a handler may start the next move at once.
		_isFading = false;
		OnFinishedFadeIn();
	}

	/************************************************************/
	/// <summary>
	/// フェード用スプライトの透明度をFADE_TIMEかけて変える
	/// </summary>
	/************************************************************/
	private IEnumerator ChangeAlpha(float targetAlpha)
	{
		Color color = _fadeRenderer.color;
		while(color.a != targetAlpha)
		{
			// MoveTowards lands exactly on the target, which lets the loop end; at 60 fps alpha
			// moves about 0.033 per frame, so each fade takes 0.5 s.
			color.a = Mathf.MoveTowards(color.a, targetAlpha, Time.deltaTime / FADE_TIME);
			_fadeRenderer.color = color;
			yield return null;
		}
	}
}
