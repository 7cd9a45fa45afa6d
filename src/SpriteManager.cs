/*
 * Loads every sprite in two Resources folders into name-keyed dictionaries when the singleton
 * initializes, then serves sprites by name from the set chosen by the user's colour-mode flag.
 * GetSprite reads the flag on each call, so ChangeColorMode affects only later lookups; sprites
 * already handed out stay as they were.
 */
using System.Collections.Generic;
using UnityEngine;

/************************************************************/
/// <summary>
/// 白黒(1bit)とカラーのスプライトを名前で渡すマネージャー
/// </summary>
/************************************************************/
public class SpriteManager : SingletonMonoBehaviour<SpriteManager>
{
	//スプライトのディレクトリのパス
	private const string ONE_BIT_DIRECTORY_PATH = "Sprites/OneBit";
	private const string COLOR_DIRECTORY_PATH   = "Sprites/Color";

	//名前で登録されたスプライトの辞書
	private Dictionary<string, Sprite> _oneBitSpriteDic = new Dictionary<string, Sprite>();
	private Dictionary<string, Sprite> _colorSpriteDic  = new Dictionary<string, Sprite>();

	/************************************************************/
	/// <summary>
	/// 初期化
	/// </summary>
	/************************************************************/
	protected override void Init()
	{
		base.Init();

		foreach(Sprite sprite in Resources.LoadAll<Sprite>(ONE_BIT_DIRECTORY_PATH))
		{
			// A later sprite with the same name overwrites an earlier one, so duplicate names keep
			// only one sprite.
			_oneBitSpriteDic[sprite.name] = sprite;
		}
		foreach(Sprite sprite in Resources.LoadAll<Sprite>(COLOR_DIRECTORY_PATH))
		{
			_colorSpriteDic[sprite.name] = sprite;
		}
	}

	/************************************************************/
	/// <summary>
	/// スプライトを取得する。カラーモード中はカラーのスプライト
	/// </summary>
	/************************************************************/
	public Sprite GetSprite(string spriteName)
	{
		// Only the set for the current mode is searched: in colour mode, a name found only in the
		// one-bit set returns null.
		Dictionary<string, Sprite> spriteDic = SingletonJsonData<UserData>.Entity.IsColorMode ? _colorSpriteDic : _oneBitSpriteDic;

		//指定された名前のスプライトがない場合はエラーを出してnull
		if(!spriteDic.ContainsKey(spriteName))
		{
			Debug.Log(spriteName + "という名前のスプライトがありません");
			return null;
		}
		return spriteDic[spriteName];
	}

	/************************************************************/
	/// <summary>
	/// カラーモードを切り替える
	/// </summary>
	/************************************************************/
	public void ChangeColorMode()
	{
		SingletonJsonData<UserData>.Entity.IsColorMode = !SingletonJsonData<UserData>.Entity.IsColorMode;
	}
}
