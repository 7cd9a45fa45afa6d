using System.Collections;
using UnityEngine;

/************************************************************/
/// <summary>
/// BGM再生を行うマネージャー
/// </summary>
/************************************************************/
public class BGMManager : AudioManager<BGMManager>
{
	//最後に再生を指示されたBGM名
	private string _lastBGMName = string.Empty;

	/************************************************************/
	// 最後に再生を指示されたBGM名
	/************************************************************/
	public string LastBGMName
	{
		get{return _lastBGMName;}
	}

	/************************************************************/
	/// <summary>
	/// 初期化
	/// </summary>
	/************************************************************/
	protected override void Init()
	{
		//BGMは一つのAudioSourceで流す
		_audioDirectoryPath = "Audio/BGM";
		// Only one source exists, so every method here uses index 0.
		_audioSourceNum     = 1;
		_volumeDefult       = 1.0f;
		_isLoop             = true;

		base.Init();
	}

	/************************************************************/
	/// <summary>
	/// BGMを再生する。fadeTime秒かけて音量を上げる
	/// </summary>
	/************************************************************/
	public void PlayBGM(string bgmName, float fadeTime = 0.0f)
	{
		//指定された名前のAudioClipがない場合はエラーを出して終了
		if(!_audoClipDic.ContainsKey(bgmName))
		{
			Debug.Log(bgmName + "という名前のBGMがありません");
			return;
		}

		// The name and clip are kept even when muted, so unmuting can play them.
		_lastBGMName = bgmName;
		AudioSource audioSource = _audioSourceList[0];
		// Stops any earlier fade on this component, so only one FadeIn drives the volume.
		StopAllCoroutines();
		audioSource.clip = _audoClipDic[bgmName];

		//ミュートなら流さない(解除時に流す)
		if(_isMute){return;}

		audioSource.Play();
		StartCoroutine(FadeIn(audioSource, fadeTime));
	}

	/************************************************************/
	/// <summary>
	/// 音量を0からデフォルトまで上げる
	/// </summary>
	/************************************************************/
	private IEnumerator FadeIn(AudioSource audioSource, float fadeTime)
	{
		audioSource.volume = 0f;
		// The loop ends once the volume reaches the default; with a default of 0 it never runs.
		while(audioSource.volume < _volumeDefult)
		{
			// A fadeTime of 0 or less jumps to full volume and avoids dividing by zero; with
			// default 1.0 and fadeTime 2, each frame adds deltaTime / 2, about 2 seconds in all.
			audioSource.volume = fadeTime <= 0f ? _volumeDefult : Mathf.MoveTowards(audioSource.volume, _volumeDefult, _volumeDefult * Time.deltaTime / fadeTime);
			yield return null;
		}
	}

	/************************************************************/
	/// <summary>
	/// BGMを止める
	/// </summary>
	/************************************************************/
	public void StopBGM()
	{
		StopAllCoroutines();
		_audioSourceList[0].Stop();
	}

	/************************************************************/
	/// <summary>
	/// ループするかどうかを変える
	/// </summary>
	/************************************************************/
	public void ChangeLoop(bool isLoop)
	{
		_isLoop = isLoop;
		// Both the field and the live source change, so the next clip and the current one agree.
		_audioSourceList[0].loop = isLoop;
	}

	/************************************************************/
	/// <summary>
	/// ミュートのセット。ミュートで止め、解除で最後のBGMを流し直す
	/// </summary>
	/************************************************************/
	public override void SetIsMute(bool isMute)
	{
		base.SetIsMute(isMute);

		if(isMute)
		{
			StopBGM();
		}
		else if(!_audioSourceList[0].isPlaying && !string.IsNullOrEmpty(_lastBGMName))
		{
			PlayBGM(_lastBGMName);
		}
	}
}
