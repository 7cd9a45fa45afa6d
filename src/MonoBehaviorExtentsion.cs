/*
 * Extension helpers: coroutines that wait a number of seconds and then run an action, Transform
 * setters that change one part of position, scale or rotation, a child-object creator, an any-of
 * comparison, a string-to-enum shortcut, and List helpers for random picks, random removal, a
 * leading slice, adding without duplicates and removing the first item. The coroutine helpers only
 * build the IEnumerator; the caller must pass it to StartCoroutine for the wait to happen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/************************************************************/
/// <summary>
/// MonoBehaviourなどの拡張メソッド
/// </summary>
/************************************************************/
public static class MonoBehaviorExtentsion
{
	/************************************************************/
	/// <summary>
	/// 渡された処理を指定時間後に実行する
	/// </summary>
	/************************************************************/
	public static IEnumerator DelayMethod(this MonoBehaviour mono, float waitTime, Action action)
	{
		// WaitForSeconds uses scaled time, so a timeScale of 0 holds the action back.
		yield return new WaitForSeconds(waitTime);
		action();
	}

	/// <summary>
	/// The argument values are fixed when the coroutine is created, not when the action runs.
	/// </summary>
	public static IEnumerator DelayMethod<T>(this MonoBehaviour mono, float waitTime, Action<T> action, T t)
	{
		yield return new WaitForSeconds(waitTime);
		action(t);
	}

	public static IEnumerator DelayMethod<T1, T2>(this MonoBehaviour mono, float waitTime, Action<T1, T2> action, T1 t1, T2 t2)
	{
		yield return new WaitForSeconds(waitTime);
		action(t1, t2);
	}

	/************************************************************/
	// Transform
	/************************************************************/
	public static void SetLocalPositionX(this Transform transform, float x)
	{
		// localPosition returns a copy, so the vector is edited and assigned back whole.
		Vector3 position = transform.localPosition;
		position.x = x;
		transform.localPosition = position;
	}

	public static void SetLocalPositionY(this Transform transform, float y)
	{
		Vector3 position = transform.localPosition;
		position.y = y;
		transform.localPosition = position;
	}

	public static void AddLoacalPositionY(this Transform transform, float y)
	{
		// Adds to the current local y; x and z stay.
		transform.SetLocalPositionY(transform.localPosition.y + y);
	}

	public static void SetLocalScale(this Transform transform, float x, float y, float z)
	{
		transform.localScale = new Vector3(x, y, z);
	}

	public static void SetLocalScaleX(this Transform transform, float x)
	{
		// The other two scale parts are read back and passed on unchanged.
		transform.SetLocalScale(x, transform.localScale.y, transform.localScale.z);
	}

	public static void SetLocalScaleY(this Transform transform, float y)
	{
		transform.SetLocalScale(transform.localScale.x, y, transform.localScale.z);
	}

	public static void SetLocalEulerAngleZ(this Transform transform, float z)
	{
		// Keeps the current x and y angles and replaces only z.
		Vector3 angles = transform.localEulerAngles;
		angles.z = z;
		transform.localEulerAngles = angles;
	}

	/************************************************************/
	/// <summary>
	/// 子オブジェクトを作成する
	/// </summary>
	/************************************************************/
	public static GameObject CreateChild(this GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// With worldPositionStays false, the child takes the parent's space with a zero local
		// position.
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	/************************************************************/
	/// <summary>
	/// いずれかと等しいか
	/// </summary>
	/************************************************************/
	public static bool AnyEqual<T>(this T target, params T[] values)
	{
		// An empty values list gives false; matching uses the type's default equality.
		return Array.IndexOf(values, target) >= 0;
	}

	/************************************************************/
	/// <summary>
	/// 文字列を列挙型に変換する
	/// </summary>
	/************************************************************/
	public static T KeyToType<T>(this string key)
	{
		return EnumUtility.KeyToType<T>(key);
	}

	/************************************************************/
	// List
	/************************************************************/
	public static T GetAtRandom<T>(this List<T> list)
	{
		// Int Random.Range excludes the upper bound, so any index from 0 to Count - 1 can come up;
		// an empty list throws.
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	public static T GetAndRemoveAtRandom<T>(this List<T> list)
	{
		int index = UnityEngine.Random.Range(0, list.Count);
		T target = list[index];
		list.RemoveAt(index);
		return target;
	}

	/************************************************************/
	/// <summary>
	/// ランダムに指定数取り出す（リストの数が足りなければ全て）
	/// </summary>
	/************************************************************/
	public static List<T> GetAndRemoveListAtRandom<T>(this List<T> list, int num)
	{
		var result = new List<T>();
		// Stops when num items are taken or the list runs out; num 5 on a 3-item list returns all
		// 3 and leaves the source list empty.
		while(result.Count < num && list.Count > 0)
		{
			result.Add(list.GetAndRemoveAtRandom());
		}
		return result;
	}

	/************************************************************/
	/// <summary>
	/// 先頭から指定数取り出す（リストの数が足りなければ全て）
	/// </summary>
	/************************************************************/
	public static List<T> GetPart<T>(this List<T> list, int num)
	{
		// Min keeps GetRange inside the list; a negative num still throws.
		return list.GetRange(0, Mathf.Min(num, list.Count));
	}

	public static void AddToNotDuplicate<T>(this List<T> list, T item)
	{
		// Contains is a linear search, so each add costs the list's length.
		if(!list.Contains(item))
		{
			list.Add(item);
		}
	}

	public static T Dequeue<T>(this List<T> list)
	{
		// Removing at index 0 shifts every later item down; an empty list throws.
		T first = list[0];
		list.RemoveAt(0);
		return first;
	}
}
