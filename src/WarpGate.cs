using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Asks for confirmation, then slides the player in a straight line to another random gate over
/// distance / WARP_SPEED seconds.
/// </summary>
public class WarpGate : RideObject 
{
	//ワープの早さ
	private const float WARP_SPEED = 15.0f;

	//スタート地点
	private MapPosition _startPoint;

	//ゴール地点
	private MapPosition _goalPoint;

	//ワープ最大時間
	private float _warpLimit;

	//現在のワープ時間
	private float _warpTime;

	/************************************************************/
	/// <summary>
	/// ライドが行動された時に行う処理 
	/// </summary>
	/************************************************************/
	public override void ProcessRode(System.Action callback)
	{
		base.ProcessRode(callback);
		
		//ワープ前の確認メッセージ
		System.Action messageCancelAction = () => 
		{
			//メッセージウィンドウを消しておく
			DungeonMessageWindow.Instance.Hide();
			
			//ライド時会話終了
			callback();
		};

		DungeonMessageWindow.Instance.Show(TextData.Entity.Get("Warp"), 
		                                   TextData.Entity.Get("YES"), BeginWarp,
		                                   TextData.Entity.Get("NO"), messageCancelAction);
	}

	/************************************************************/
	/// <summary>
	/// ワープ開始 
	/// </summary>
	/************************************************************/
	private void BeginWarp()
	{
		//メッセージウィンドウを消しておく
		DungeonMessageWindow.Instance.Hide();

		//ワープ地点取得
		_startPoint = MapManager.Instance.CharacterChunk.Player.CurrentMapPostion;

		//全ワープゲートのリストを取る
		List<WarpGate> warpGateList = MapManager.Instance.RideObjectChunk.WarpGateList;

		//目的地をランダムで決める
		_goalPoint = Postion;
		// This defaults to this gate's own position, so with no last boss the loop only excludes
		// this gate.
		MapPosition bossPosition = Postion;

		//最後のボスがいるなら、その座標は候補に入れない
		Character lastBoss = MapManager.Instance.CharacterChunk.GetLastBoss();
		if(lastBoss != null)
		{
			bossPosition = lastBoss.CurrentMapPostion;
		}

		// Random picks repeat until the goal is neither this gate nor the last boss's tile. With no
		// such gate there is nowhere to warp, and the ride ends.
		if(!warpGateList.Exists(warpGate => warpGate.Postion != Postion && warpGate.Postion != bossPosition))
		{
			_callback();
			return;
		}
		while(_goalPoint == Postion || _goalPoint == bossPosition)
		{
			_goalPoint = warpGateList.GetAtRandom().Postion;
		}

		//SE再生
		SEManager.Instance.PlaySE("SE_GetItem");

		//現在地のプレイヤーを点滅させる
		FlashingAnimation.Begin(MapManager.Instance.CharacterChunk.Player.gameObject, 0.02f, 7, () => 
		{
			//ワープ時間決定
			_warpLimit = _goalPoint.GetDistance(_startPoint) / WARP_SPEED;
			// Both fields start at 0, so Update's guard keeps it idle until the flash ends.
			// Example: a distance of 30 gives a 2-second warp.
			_warpTime = 0.0f;
		});
	}

	/************************************************************/
	/// <summary>
	/// アップデート 
	/// </summary>
	/************************************************************/
	void Update()
	{
		//ワープ時間を超えていたら何もしない
		if(_warpLimit <= _warpTime){return;}

		//ワープ時間更新
		_warpTime = Mathf.Min(_warpLimit, _warpTime + Time.deltaTime);

		//正規化した時間を取る
		float normalize = _warpTime / _warpLimit;

		//線形補間でプレイヤーを動かす
		Vector3 nextPosition = _goalPoint.ToWorldPoistion() * normalize 
								+ _startPoint.ToWorldPoistion() * (1.0f - normalize);

		// normalize goes from 0 (start) to 1 (goal). The Min above makes the last frame land
		// exactly on the goal, so the equality check below fires.
		MapManager.Instance.CharacterChunk.Player.gameObject.transform.position = nextPosition;

		//もしもワープし終わってたなら終了
		if(_warpLimit == _warpTime)
		{
			//プレイヤーのマップの位置を更新
			MapManager.Instance.CharacterChunk.Player.CurrentMapPostion = _goalPoint;

			//SE再生
			SEManager.Instance.PlaySE("SE_GetItem");

			//ワープ地点を点滅させる
			FlashingAnimation.Begin(MapManager.Instance.CharacterChunk.Player.gameObject, 0.02f, 7, () => 
			{
				//演出が終了したのでコールバック呼び出し
				_callback();
			});
		}

		//カメラをプレイヤーに合わせる
		CameraController.Instance.UpdatePostion();


	}

}
