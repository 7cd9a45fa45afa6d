/*
 * Chooses background music from the current scene and dungeon state by listening to SceneNavigator
 * events. When a scene move begins, StopBGMIfneeded decides whether the current track should stop.
 * When the fade-in finishes, OnFinishedMoveScene picks a track, sets looping, and plays it through
 * BGMManager at volume 0.9. RestoreDungeonBGM stops the music and brings back the normal dungeon
 * track after a one-second delay.
 */
using UnityEngine;

/************************************************************/
/// <summary>
/// BGMを変える処理全般を管理 
/// </summary>
/************************************************************/
public class BGMSwitcher : SingletonMonoBehaviour<BGMSwitcher> 
{
	protected override void Init()
	{
		base.Init();

		//シーン遷移開始時に呼ばれるメソッド
		SceneNavigator.Instance.OnBeginMoveScene += OnBeginMoveScene;

		//シーン遷移完了時に呼ばれるメソッド
		SceneNavigator.Instance.OnFinishedFadeIn += OnFinishedMoveScene;

		//すでにシーン遷移が終わっているなら、ここでBGMを再生する
		if(SceneNavigator.Instance.IsFading == false)
		{
			// If the manager is created after the transition has already finished, no fade-in
			// event will follow, so the handler is called directly.
			OnFinishedMoveScene();
			return;
		}
	}

	/************************************************************/
	/// <summary>
	/// シーンから遷移する時に呼ばれるメソッド 
	/// </summary>
	/************************************************************/
	private void OnBeginMoveScene(string nextSceneName)
	{
		//もしもBGMを止めるべきなら止めておく
		StopBGMIfneeded(nextSceneName);
	}

	/************************************************************/
	/// <summary>
	/// シーン遷移時の共通処理 
	/// </summary>
	/************************************************************/
	private void OnFinishedMoveScene()
	{
		//流す音楽の名前
		string bgm = string.Empty;

		//タイトル
		if(SceneNavigator.Instance.CurrentSceneName == "Title")
		{
			bgm = "BGM_01_Title";
		}
		//ダンジョン
		else if(SceneNavigator.Instance.CurrentSceneName == "Dungeon")
		{
			// The last-boss check comes first, so a floor that has both the last boss and a dragon
			// plays the last-boss track.
			if(MapManager.Instance.IsLastBossHerarchy)
			{
				bgm = "BGM_04_LastBoss";
			}
			//ドラゴン階層
			else if(MapManager.Instance.CharacterChunk.IsExistingDragon)
			{
				bgm = "BGM_03_Dragon";
			}
			else
			{
				bgm = "BGM_02_Dungeon";
			}
		}
		//ゲームオーバー
		else if(SceneNavigator.Instance.CurrentSceneName == "GameOver")
		{
			// Scenes not listed here leave bgm empty, and the early return below leaves whatever
			// is playing untouched.
			bgm = "BGM_05_Result";
		}
		//ゲームクリア
		else if(SceneNavigator.Instance.CurrentSceneName == "GameClear")
		{
			// This track and the result track are the only ones ChangeLoop below sets to play once
			// without looping.
			bgm = "BGM_06_GameClear";
		}
		
		//指定がないなら何もしない
		if(string.IsNullOrEmpty(bgm)){return;}

		//リザルト、ゲームクリア時画面はループなし
		BGMManager.Instance.ChangeLoop(!(bgm == "BGM_05_Result" || bgm == "BGM_06_GameClear"));
		
		//BGMを再生
		BGMManager.Instance.PlayBGM(bgm, 0.9f);
	}


	/************************************************************/
	/// <summary>
	/// 必要ならシーン遷移時にBGMを止める 
	/// </summary>
	/************************************************************/
	private void StopBGMIfneeded(string nextSceneName)
	{
		//現在のシーン名を取る
		string currentSceneName = SceneNavigator.Instance.CurrentSceneName;

		//特定のシーン以外なら何もしない
		if(!currentSceneName.AnyEqual(new string[]{"Title", "GameOver", "Dungeon"}))
		{
			// When leaving any other scene, the music is never stopped, so it keeps playing until
			// the fade-in handler chooses a track.
			return;
		}

		//タイトル画面で、設定画面、ジョブ選択画面、チャージ画面へ行くだけなら止めない
		if(currentSceneName == "Title" && (nextSceneName == "JobSelect" || nextSceneName == "Option" || nextSceneName == "Charging"))
		{
			// For example, Title to Option keeps the title music running across both scenes.
			return;
		}

		//ダンジョン画面で、階段を下りて、現在のBGM名が通常のダンジョンBGM名なら止めない
		if(currentSceneName == "Dungeon" && nextSceneName == "Dungeon" && 
		   	MapManager.Instance.IsDragonHerarchy == false && BGMManager.Instance.LastBGMName == "BGM_02_Dungeon")
		{
			// In any other Dungeon-to-Dungeon move, such as when the last track was the dragon or
			// last-boss one, execution falls through and the music stops, and the fade-in handler
			// picks again.
			return;
		}

		//BGMを止める
		BGMManager.Instance.StopBGM();
	}


	/************************************************************/
	/// <summary>
	/// ダンジョンのBGMを復活させる 
	/// </summary>
	/************************************************************/
	public void RestoreDungeonBGM()
	{
		// The music stops first so the dungeon track starts fresh after the one-second gap.
		BGMManager.Instance.StopBGM();

		//ちょっと間開けてしてからBGMをかける
		this.StartCoroutine(this.DelayMethod(1.0f, () => 
		{
			//シーン遷移中なら何もする必要はない
			if(SceneNavigator.Instance.IsFading == false)
			{
				// During a fade, the fade-in handler will choose the track, so playing it here
				// would be redundant.
				BGMManager.Instance.PlayBGM("BGM_02_Dungeon");
			}
		}));


	}


}
