/*
 * Acts as the persistent root of the game. Awake keeps a single tagged instance alive across scene
 * loads. Init resets the time scale, caps the frame rate, and creates the other managers as
 * children, either from prefabs or as added components. It also hooks a save to the end of every
 * fade-out. Player data is also saved when Escape is pressed, when the app is paused, and when it
 * quits, all through SynchronizeData.
 */
using UnityEngine;

/************************************************************/
//ゲーム上の挙動に関する総合的な処理を管理するマネージャー
/************************************************************/
public class MainManager : SingletonMonoBehaviour<MainManager> 
{
	/************************************************************/
	/// 最初に実行される関数 
	/************************************************************/
	protected override void Awake()
	{
		//gameObjectのタグをMainManagerに
		this.gameObject.tag = "MainManager";
		
		//オブジェクト数を数える
		GameObject[] mainManagerObjs = GameObject.FindGameObjectsWithTag("MainManager");

		//MainManagerが複数あったら自身を削除して処理を終了
		if(mainManagerObjs.Length >= 2)
		{
			// The tag is set before the search so this object is counted too; a copy arriving with
			// a later scene sees two or more, destroys itself at once, and skips base.Awake.
			DestroyImmediate(this.gameObject);
			return;
		}
		
		//シーンを遷移させても破棄しないように設定
		DontDestroyOnLoad(this.gameObject);
		
		//もともとのAwake
		base.Awake();
	}
	
	
	/************************************************************/
	/// 一段階目の初期化
	/************************************************************/
	protected override void Init()
	{
		base.Init();

		// 経過時間を通常通りに戻す
		Time.timeScale = 1.0f;
		
		//フレームレートを60fpsにし、動作を安定させる
		Application.targetFrameRate = 60;

		//SpriteManager生成
		var spriteManagerObject = Instantiate(Resources.Load<GameObject>("Prefabs/Manager/SpriteManager"));
		// Parenting under this object lets each created manager share its DontDestroyOnLoad and
		// survive scene changes.
		spriteManagerObject.transform.SetParent(transform);
		
		//シーンを遷移させるマネージャー生成
		var sceneNavigatorObject = Instantiate(Resources.Load<GameObject>("Prefabs/Manager/SceneNavigator"));
		// SceneNavigator must exist before the end of Init subscribes to its Instance.
		sceneNavigatorObject.transform.SetParent(transform);
		
		//広告を出すマネージャー生成
		var adManagerObject = Instantiate(Resources.Load<GameObject>("Prefabs/Manager/AdManager"));
		adManagerObject.transform.SetParent(transform);

		//動画広告再生マネージャー生成
		var movieAdManagerObject = Instantiate(Resources.Load<GameObject>("Prefabs/Manager/MovieAdManager"));
		movieAdManagerObject.transform.SetParent(transform);
		
		//課金マネージャー生成
		GameObject purchasingManagerObject = this.gameObject.CreateChild("PurchasingManager");
		purchasingManagerObject.AddComponent<PurchasingManager>();
		
		//音楽マネージャー生成
		GameObject audioManagerObject = this.gameObject.CreateChild("AudioManager");
		// BGMManager and SEManager sit on one GameObject, so AudioManager.Init adds the
		// AudioListener only for whichever comes first.
		audioManagerObject.AddComponent<BGMManager>();
		audioManagerObject.AddComponent<SEManager>();
		// BGMSwitcher is added after both audio managers because its Init can start BGM
		// immediately.
		audioManagerObject.AddComponent<BGMSwitcher>();
		
		//ランキング、シェアのマネージャー生成
		GameObject nativeManagerObject = this.gameObject.CreateChild("NativeManager");
		nativeManagerObject.AddComponent<RankingManager>();
		nativeManagerObject.AddComponent<ShareManager>();

		//フェードアウト完了時にデータを保存
		SceneNavigator.Instance.OnFinishedFadeOut += JsonManager.Save;
	}
	
	/************************************************************/
	/// フレーム毎の呼ばれるメソッド 
	/************************************************************/
	void Update () 
	{
		// GetKey stays true on every frame the key is held; on Android the back button reports as
		// Escape.
		if (Input.GetKey(KeyCode.Escape))
		{
			//アプリケーション終了前にデータの同期をとる
			this.SynchronizeData();
			
			//アプリケーションを終了させる
			Application.Quit();
			return;
		}
	}


	/************************************************************/
	/// <summary>
	/// データの同期をとる 
	/// </summary>
	/************************************************************/
	public void SynchronizeData()
	{
		// This is the single save routine shared by the Escape, pause and quit paths.
		JsonManager.Save();
	}	


	/************************************************************/
	/// <summary>
	/// アプリの一時停止、再開時に呼ばれる 
	/// </summary>
	/************************************************************/
	void OnApplicationPause(bool pauseStatus) 
	{
		//アプリを閉じたら保存する
		if(pauseStatus)
		{
			// pauseStatus is true only when the app goes to the background, so resuming does not
			// save.
			SynchronizeData();
		}
	}

	/************************************************************/
	/// <summary>
	/// ゲーム終了時 
	/// </summary>
	/************************************************************/
	void OnApplicationQuit()
	{
		SynchronizeData();
	}
}
