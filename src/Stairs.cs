/*
 * Stairs that can be hidden and shown, keeping a visibility flag in step with the sprite renderer.
 * Riding hidden stairs ends the ride at once. Riding visible stairs opens a yes/no prompt: NO
 * hides the window and calls the callback, while YES hides both windows and, after 0.5 seconds,
 * advances the floor, plays a sound and reloads the Dungeon scene instead of calling the callback.
 */
using UnityEngine;

/// <summary>
/// 乗ると他フロアへと移動できるオブジェクト
/// </summary>
public class Stairs : RideObject 
{
	//見えているか
	private bool _canSee = true;

	/************************************************************/
	/// <summary>
	/// 見えているか
	/// </summary>
	/************************************************************/
	public bool CanSee
	{
		get { return _canSee; }
	}

	/************************************************************/
	/// <summary>
	/// 見えるようにする
	/// </summary>
	/************************************************************/
	public void Show()
	{
		ChangeState(true);
	}
	
	/************************************************************/
	/// <summary>
	/// 見えないようにする
	/// </summary>
	/************************************************************/
	public void Hide()
	{
		ChangeState(false);
	}
	
	/************************************************************/
	/// <summary>
	/// 見えているかの状態を変更する
	/// </summary>
	/************************************************************/
	private void ChangeState(bool isCanSee)
	{
		_canSee = isCanSee;
		// Flag and renderer change together so that CanSee always matches what is drawn.
		this.GetComponent<SpriteRenderer>().enabled = isCanSee;
	}
	
	/************************************************************/
	/// <summary>
	/// ライドが行動された時に行う処理 
	/// </summary>
	/************************************************************/
	public override void ProcessRode(System.Action callback)
	{
		// The base handling runs before the visibility check, so it runs even for hidden stairs.
		base.ProcessRode(callback);

		//見えていないならなにもおこらず、話終了
		if(_canSee == false){callback();return;}

		//YESを選んだ時の処理
		System.Action yesAction = () =>	
		{
			//メッセージウィンドウは消しておく
			DungeonMessageWindow.Instance.Hide();

			//しゃべっていたキャラの情報も消しておく
			DungeonInfoWindowManager.Instance.Hide();
			
			//ちょっと間開けて
			this.StartCoroutine(this.DelayMethod(0.5f, () =>	
			{
				//フロアを進める
				DungeonData.IncreaseHerarchy();
				
				//SE再生
				SEManager.Instance.PlaySE("SE_DownStairs");
				
				//再度ダンジョン画面を読み込む
				SceneNavigator.Instance.MoveScene("Dungeon");
			}));
		};
		
		//会話を終了させる処理
		System.Action messageEndCallback = () =>
		{
			//メッセージウィンドウは消しておく
			DungeonMessageWindow.Instance.Hide();
			//ライド時会話終了
			callback();
		};
		
		//下り階段の確認をする
		DungeonMessageWindow.Instance.Show(TextData.Entity.Get("DownStairs"), 
		                                   TextData.Entity.Get("YES"), yesAction,
		                                   TextData.Entity.Get("NO"), messageEndCallback);
	}
}
