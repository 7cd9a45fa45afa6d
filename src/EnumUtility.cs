/*
 * Helpers that pick enum values by index in Enum.GetValues order, at random, or by name.
 */
using System;

/************************************************************/
/// <summary>
/// 列挙型の便利関数
/// </summary>
/************************************************************/
public static class EnumUtility
{
	/************************************************************/
	/// <summary>
	/// ランダムに値を取得する
	/// </summary>
	/************************************************************/
	public static T GetRandom<T>()
	{
		// Int Random.Range excludes the upper bound, so the index runs from 0 to count - 1.
		return NoToType<T>(UnityEngine.Random.Range(0, GetTypeNum<T>()));
	}

	/************************************************************/
	/// <summary>
	/// 値の数を取得する
	/// </summary>
	/************************************************************/
	public static int GetTypeNum<T>()
	{
		return Enum.GetValues(typeof(T)).Length;
	}

	/************************************************************/
	/// <summary>
	/// 定義順の番号から値を取得する
	/// </summary>
	/************************************************************/
	public static T NoToType<T>(int no)
	{
		// GetValues returns values sorted by their underlying number; an index past the end
		// throws.
		return (T)Enum.GetValues(typeof(T)).GetValue(no);
	}

	/************************************************************/
	/// <summary>
	/// 名前から値を取得する
	/// </summary>
	/************************************************************/
	public static T KeyToType<T>(string key)
	{
		// Enum.Parse here is case-sensitive and throws on a name the enum does not define.
		return (T)Enum.Parse(typeof(T), key);
	}
}
