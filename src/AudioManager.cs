/*
 * Generic base for the BGM and SE players: Init adds an AudioListener if the object has none,
 * creates _audioSourceNum AudioSources with the default volume and loop setting, and loads every
 * asset under _audioDirectoryPath from Resources into a dictionary keyed by clip name. Subclasses
 * must set those protected fields before calling base.Init, as SEManager does. The mute flag is
 * read from SettingData in Start and written back by SetIsMute, and IsBGM decides whether the BGM
 * or the SE setting is used.
 */
using UnityEngine;
using System.Collections.Generic;

/************************************************************/
/// <summary>
/// 音楽再生を行うマネージャー
/// </summary>
/************************************************************/
public class AudioManager<T> : SingletonMonoBehaviour<T> where T : MonoBehaviourWithInit
{
	//次に再生する音楽名
	protected string _nextAudioName;

	//ミュートかどうか
	protected bool _isMute = false;

	//複数再生できるAudioSourceの数
	protected int _audioSourceNum;

	//AudioSourceのリスト
	protected List<AudioSource> _audioSourceList = new List<AudioSource>();

	//デフォルトのボリューム
	protected float _volumeDefult = 0f;

	//ループするかどうか
	protected bool _isLoop;

	//ディレクトリのパス
	protected string _audioDirectoryPath;

	//audioが登録された辞書
	protected Dictionary<string, AudioClip> _audoClipDic = new Dictionary<string, AudioClip>();

	//ピッチ
	protected float _pitch = 1.0f;


	/************************************************************/
	// ミュートしているか
	/************************************************************/
	public bool IsMute
	{
		get{return _isMute;}
	}

	/************************************************************/
	/// <summary>
	/// 初期化
	/// </summary>
	/************************************************************/
	protected override void Init()
	{
		base.Init();

		//音楽はリスナーから聞く
		if(!gameObject.GetComponent<AudioListener>())
		{
			// One listener is added per object, so managers that share a GameObject also share
			// this listener.
			gameObject.AddComponent<AudioListener>();
		}

		//AudioSourceを追加
		for(int i = 0; i < _audioSourceNum; i++)
		{
			//AudioSourceを追加
			AudioSource audioSource = gameObject.AddComponent<AudioSource>();
			// playOnAwake is off so the new sources stay silent until a subclass assigns a clip
			// and plays it.
			audioSource.playOnAwake = false;
			audioSource.volume      = _volumeDefult;
			audioSource.loop        = _isLoop;

			//AudioSourceのリストに登録
			_audioSourceList.Add(audioSource);
		}


		//AudioClipを取得
		object[] audioClipList = Resources.LoadAll(_audioDirectoryPath);
		
		// The explicit AudioClip type makes foreach cast each loaded object, so the folder must
		// hold only audio clips or the cast throws.
		foreach(AudioClip audioClip in audioClipList)
		{
			// Indexer assignment lets a duplicate name overwrite the earlier clip instead of
			// throwing, so the last one loaded wins.
			_audoClipDic[audioClip.name] = audioClip;
		}
	}
	
	/************************************************************/
	/// <summary>
	/// 最初の更新前のメソッド 
	/// </summary>
	/************************************************************/
	protected virtual void Start()
	{
		//ミュートのセット(一応Startでしておく)
		if(IsBGM())
		{
			// Start runs once per manager, so a BGM manager and an SE manager each read their own
			// saved flag.
			_isMute = SettingData.Entity.IsMuteBGM;
		}
		else
		{
			_isMute = SettingData.Entity.IsMuteSE;
		}
	}



	/************************************************************/
	/// <summary>
	/// ミュートのセット
	/// </summary>
	/************************************************************/
	public virtual void SetIsMute(bool isMute)
	{
		// This only stores the flag; sources that are already playing are not stopped here.
		_isMute = isMute;

		//ミュート状況を保持しておく
		if(IsBGM())
		{
			SettingData.Entity.IsMuteBGM = _isMute;
		}
		else
		{
			SettingData.Entity.IsMuteSE = _isMute;

		}

	}

	/************************************************************/
	/// <summary>
	/// ピッチを変更する
	/// </summary>
	/************************************************************/
	public virtual void ChangePitch(float pitch)
	{
		//同じピッチなら何もしない
		if(_pitch == pitch){return;}

		//ピッチ設定
		_pitch = pitch;

		//全てのピッチを変更
		foreach(AudioSource audioSource in _audioSourceList)
		{
			// Sources with a clip already playing change pitch immediately, because the loop sets
			// pitch on every source.
			audioSource.pitch = pitch;
		}
	}
	
	/************************************************************/
	/// <summary>
	/// このマネージャがBGMマネージャかどうか 
	/// </summary>
	/************************************************************/
	protected virtual bool IsBGM()
	{
		// Defaults to true, so any subclass that does not override this reads and saves the BGM
		// mute setting.
		return true;
	}
}
