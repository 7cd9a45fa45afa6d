/*
 * A hidden trap. Init draws a random trap key, and SetKey builds a matching animation child, which
 * stays inactive. Riding it removes the trap from the map, posts a message, plays a sound, and
 * after AudioLength.SE_TRAP seconds calls ApplyEffect. A Ranger or the WarningBlessing effect
 * senses the trap and avoids harm. Otherwise, damage is a percentage of max HP, and the animation
 * runs a message callback, which also applies that damage for Damage traps, before the final
 * callback. ApplyDamage limits the damage again to current HP minus one, because HP may change
 * while the animation plays.
 */
using UnityEngine;

/// <summary>
/// 罠が発動するトリガー
/// </summary>
public class TrapTrigger : RideObject 
{
	//罠のアニメーション
	private TrapAnimation _trapAnimation = null;

	//罠のKey
	private string _trapKey = string.Empty;

	/************************************************************/
	/// <summary>
	/// 罠のkey 
	/// </summary>
	/************************************************************/
	public string Key
	{
		get{ return _trapKey; }
	}
	
	
	/************************************************************/
	/// <summary>
	/// 初期化処理 
	/// </summary>
	/************************************************************/
	public void Init()
	{
		//フロアと難易度に合わせた罠のkeyを手に入れる
		_trapKey = LevelData.Entity.GetTrapKeyAtRandom();

		//keyを元に罠の見た目を変更
		SetKey(_trapKey);
	}

	/************************************************************/
	/// <summary>
	/// 罠の見た目を設定する 
	/// </summary>
	/************************************************************/
	public void SetKey(string trapKey)
	{
		// The key is stored before it is checked, so an unknown key stays in _trapKey even though
		// no animation is built.
		_trapKey = trapKey;

		//罠発動前は見えなくする
		this.GetComponent<SpriteRenderer>().enabled = false;

		//アニメーションのプレハブのパスを決める
		string path = string.Empty;

		// Only these three keys have animation prefabs.
		if(_trapKey == "Needle")
		{
			path = "Prefabs/Animation/TrapAnimation/TrapNeedleAnimation";
		}
		else if(_trapKey == "Rockfall")
		{
			path = "Prefabs/Animation/TrapAnimation/TrapRockfallAnimation";
		}
		else if(_trapKey == "CallMonster")
		{
			path = "Prefabs/Animation/TrapAnimation/TrapCallMonsterAnimation";
		}
		else
		{
			Debug.LogError(_trapKey + "という罠のアニメーションはありません！");
			// The method returns before any prefab is created, so _trapAnimation keeps its
			// previous value.
			return;
		}

		//罠のアニメーションのプレハブを生成
		GameObject trapAnimationObject = Instantiate(Resources.Load<GameObject>(path));

		//罠の子供にする。
		trapAnimationObject.transform.SetParent(this.transform);
		// The animation is centred on the trap tile.
		trapAnimationObject.transform.localPosition = Vector3.zero;

		//罠発動前は見えなくする
		trapAnimationObject.SetActive(false);

		//罠のアニメーションのスクリプトも取る
		_trapAnimation = trapAnimationObject.GetComponent<TrapAnimation>();

	}
	
	/************************************************************/
	/// <summary>
	/// ライドが行動された時に行う処理 
	/// </summary>
	/************************************************************/
	public override void ProcessRode(System.Action callback)
	{
		// The trap is removed before its effect runs, so it cannot fire a second time.
		base.ProcessRode(callback);

		//罠の詳細取得
		string trapName = TrapData.Entity.GetName(_trapKey);

		//罠をマップから削除する
		MapManager.Instance.RideObjectChunk.Remove(this);

		//罠が発動した文章を情報欄に表示
		if(DungeonData.IsEnabledStatueEffect(StatueEffectType.WarningBlessing))
		{
			//女神の加護だったら、文章変更
			DungeonInfoWindowManager.Instance.SetInfo(TextData.Entity.Get("GoddessSensingTrap"));
		}
		else
		{
			// The trap's name from TrapData fills the format slot of the OperateTrap text.
			DungeonInfoWindowManager.Instance.SetInfo(string.Format(TextData.Entity.Get("OperateTrap"), trapName));
		}


		//SE再生
		SEManager.Instance.PlaySE("SE_Trap");

		//罠の発動アニメーションが終わってから、罠の影響を出す
		this.StartCoroutine(this.DelayMethod(AudioLength.SE_TRAP, ApplyEffect, callback));
	}	

	/************************************************************/
	/// <summary>
	/// 罠の影響を反映
	/// </summary>
	/************************************************************/
	private void ApplyEffect(System.Action callback)
	{
		//察知していたら罠の影響を受けない
		if(IsSensed())
		{
			//罠の影響を受けないメッセージを表示
			if(DungeonData.IsEnabledStatueEffect(StatueEffectType.WarningBlessing) == false)
			{
				// With the blessing, the goddess message was already posted when the trap fired,
				// so this line is added only for a sensing Ranger.
				DungeonInfoWindowManager.Instance.AddInfo(TextData.Entity.Get("SenseTrap"));
			}


			//終了処理（発動アニメーションを見せないので、少し待つ）
			this.StartCoroutine(this.DelayMethod(0.5f, callback));
			// Because no animation plays when the trap is sensed, this 0.5-second wait takes the
			// place of the animation time.
			return;
		}

		//罠の影響に関するデータを取得
		TrapEffectType trapEffectType = TrapData.Entity.GetEffectType(_trapKey);
		string trapEffectValue = TrapData.Entity.GetEffectValue(_trapKey);

		//罠のダメージ算出
		Player player = MapManager.Instance.CharacterChunk.Player;
		// The effect value is a percentage of max HP; for example, max 80 and "25" give 20. The
		// clamp below then keeps the result at least 1 and at most current HP minus 1, so with 15
		// HP left it becomes 14.
		int damage = Mathf.RoundToInt(player.GetMaxHP() * float.Parse(trapEffectValue) / 100.0f);

		//ダメージは1以上プレイヤーの現在値未満
		damage = Mathf.Clamp(damage, 1, player.GetCurrentHP() - 1);

		//罠の影響メッセージ
		string message = string.Empty; 

		if(trapEffectType == TrapEffectType.CallMonster)
		{
			// The summon message takes no argument; for this type, the damage is computed but not
			// used.
			message = string.Format(TextData.Entity.Get("OperateCallTrap"));
		}
		else if(trapEffectType == TrapEffectType.Damage)
		{
			// Types other than CallMonster and Damage leave the message empty, so an empty line is
			// added.
			message = string.Format(TextData.Entity.Get("OperateDamageTrap"), damage);
		}

		//アニメーション後に行うコールバック
		System.Action messageCallback = () => {DungeonInfoWindowManager.Instance.AddInfo(message);};

		//ダメージ表示のときはダメージ値の反映
		if(trapEffectType == TrapEffectType.Damage)
		{
			// Damage is applied only for Damage, at the point the animation calls the message
			// callback.
			messageCallback += ()=>ApplyDamage(damage);
		}
			
		//罠アニメーション
		_trapAnimation.Play(messageCallback, callback);
	}

	/************************************************************/
	/// <summary>
	/// 罠を察知できるかどうか 
	/// </summary>
	/************************************************************/
	private bool IsSensed()
	{
		//レンジャーなら察知できる
		if(UserData.Entity.CurrentJobKey == "Ranger"){return true;}

		//女神の加護があるなら察知できる
		if(DungeonData.IsEnabledStatueEffect(StatueEffectType.WarningBlessing)){return true;}

		return false;
	}


	/************************************************************/
	/// <summary>
	/// ダメージ反映 
	/// </summary>
	/************************************************************/
	private void ApplyDamage(int damage)
	{
		//プレイヤー取得
		Player player = MapManager.Instance.CharacterChunk.Player;

		//ダメージはプレイヤーの現在値未満
		damage = Mathf.Min(damage, player.GetCurrentHP() - 1);		

		//罠の反対方向の座標
		MapPosition position = player.CurrentMapPostion;
		// The tile one step in the player's facing direction is passed along with the damage.
		position.Advance(player.CurrentDirection);

		//プレイヤーに反映
		player.ApplyDamage(damage, position.ToWorldPoistion());

	}


}
