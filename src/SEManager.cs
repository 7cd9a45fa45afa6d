/*
 * Plays sound effects through 30 non-looping AudioSources loaded from Audio/SE, using them in
 * rotation so up to 30 effects can overlap. PlaySE checks that the name exists, then plays
 * immediately or schedules the sound through a delayed coroutine. Mute is checked only at the
 * moment a sound actually plays. StopSE stops every source whose current clip has the given name.
 */
using UnityEngine;

/************************************************************/
/// <summary>
/// SE再生を行うマネージャー
/// </summary>
/************************************************************/
public class SEManager : AudioManager<SEManager> 
{
	//現在のAudioSourceの番号
	private int _currentAudioSourceNo;

	/************************************************************/
	/// <summary>
	/// 初期化
	/// </summary>
	/************************************************************/
	protected override void Init()
	{
		_audioDirectoryPath = "Audio/SE";
		_audioSourceNum     = 30;
		_volumeDefult       = 1.0f;
		_isLoop             = false;
		
		// These fields are set before base.Init because it reads them to create the sources and
		// load the clips.
		base.Init();
	}

	/************************************************************/
	/// <summary>
	/// 効果音を再生する 
	/// </summary>
	/************************************************************/
	public void PlaySE(string seName, float delay = 0.0f, float pitch = 1.0f)
	{
		//名前が空っぽならエラーで終了
		if(string.IsNullOrEmpty(seName))
		{
			Debug.Log("SE名空です。");
			// An empty name is logged and ignored without raising an error.
			return;
		}
		
		//指定された名前のAudioClipがない場合はエラーを出して終了
		if(!_audoClipDic.ContainsKey(seName))
		{
			Debug.Log(seName + "という名前のSEがありません");
			// Unknown names are ignored, so a typo produces only a log line and no sound.
			return;
		}

		//もしも遅延がないなら普通にSEを鳴らす
		if(delay == 0.0f)
		{
			// Only an exact 0 plays in the same call; any other value, negative included, goes
			// through DelayMethod.
			PlayDelaySE(seName, pitch);
		}
		//遅延させるなら、遅延付きでコール
		else
		{
			// Because mute is checked when the delayed call fires, muting during the delay
			// suppresses the sound.
			this.StartCoroutine(this.DelayMethod(delay, PlayDelaySE, seName, pitch));
		}


	}
	
	/************************************************************/
	/// <summary>
	/// 遅延付きで鳴らすSE
	/// </summary>
	/************************************************************/	
	private void PlayDelaySE(string seName, float pitch)
	{
		//もしもミュートだったら、なにもせずにreturn
		if(_isMute){return;}
		
		//今の音源で再生
		Play(_audioSourceList[_currentAudioSourceNo], pitch, seName);
		
		//nextのAudioSourceへ
		_currentAudioSourceNo++;

		//もしもサイズ数限界なら先頭に戻る
		if(_currentAudioSourceNo == _audioSourceList.Count)
		{
			// The index wraps: with 30 sources, index 29 is followed by 0, so a 31st overlapping
			// sound cuts off the first if it is still playing.
			_currentAudioSourceNo = 0;
		}
	}
	
	/************************************************************/
	/// <summary>
	/// AudioSourceでSeClipを再生させる 
	/// </summary>
	/************************************************************/
	private void Play(AudioSource seSource, float pitch, string seName)
	{
		// A per-call pitch replaces the shared pitch that ChangePitch set on this source.
		seSource.pitch = pitch;
		seSource.clip  = _audoClipDic[seName];
		seSource.Play();
	}
	
	/************************************************************/
	/// <summary>
	/// 再生中のSEを停止させる
	/// </summary>
	/************************************************************/
	public void StopSE(string seName)
	{
		//再生中のAudioSourceの取得
		foreach(AudioSource audioSource in _audioSourceList)
		{
			//AudioClipが入ってなかったら何もしない
			if(!audioSource.clip){continue;}
			
			//指定されたAudioClipが再生中だったら止める
			if(audioSource.clip.name == seName)
			{
				// Every matching source is stopped, so several overlapping copies of the same
				// effect all stop together.
				audioSource.Stop();
			}
		}
	}
	
	protected override bool IsBGM()
	{
		// Returning false makes the mute flag read from and saved to the SE setting.
		return false;
	}
}
