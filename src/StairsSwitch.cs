/*
 * A one-shot switch: the first ride marks it pressed, swaps its sprite, plays a sound, shows the
 * floor's stairs and posts a message, then calls the callback after 0.3 seconds. Later rides call
 * the callback at once.
 */
using UnityEngine;

/// <summary>
/// 階段の状況を切り替えるスイッチ
/// </summary>
public class StairsSwitch : RideObject 
{
	/// <summary>
	/// This is the sprite shown once the switch is pressed.
	/// </summary>
	[SerializeField] private Sprite _onSprite = default(Sprite);
	
	//押されたかどうか
	private bool _isPressed = false;
	
	/************************************************************/
	/// <summary>
	/// 押されているかどうか 
	/// </summary>
	/************************************************************/
	public bool IsPressed
	{
		get { return _isPressed; }
	}
	
	/************************************************************/
	/// <summary>
	/// ライドが行動された時に行う処理 
	/// </summary>
	/************************************************************/
	public override void ProcessRode(System.Action callback)
	{
		base.ProcessRode(callback);
		
		//押されていたら何もしない
		if(_isPressed){callback();return;}

		// Being public, ChangePressedState can set the pressed look alone, without the sound or
		// stair reveal.
		ChangePressedState();

		//SE再生
		SEManager.Instance.PlaySE("SE_Switch");
		
		//階段を可視化
		MapManager.Instance.RideObjectChunk.Stairs.Show();
		
		//情報欄に出す
		DungeonInfoWindowManager.Instance.SetInfo(TextData.Entity.Get("PressSwitch"));
		
		//ちょっと間開けて
		this.StartCoroutine(this.DelayMethod(0.3f, callback));
	}

	/************************************************************/
	/// <summary>
	/// 押されているかどうかの状態を変更 
	/// </summary>
	/************************************************************/
	public void ChangePressedState()
	{
		//押されているかをチェック
		_isPressed = true;
		
		//スプライト切り替え
		this.GetComponent<SpriteRenderer>().sprite = _onSprite;
		
	}
}
