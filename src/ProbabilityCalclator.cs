/*
 * Random decisions: a percent check, an even pick from a list, and a weighted pick from a
 * key-to-weight dictionary.
 */
using System.Collections.Generic;

/************************************************************/
/// <summary>
/// 確率の計算
/// </summary>
/************************************************************/
public static class ProbabilityCalclator
{
	/************************************************************/
	/// <summary>
	/// 指定した確率（％）で当たったか
	/// </summary>
	/************************************************************/
	public static bool DetectFromPercent(float percent)
	{
		// Float Random.Range includes 100, so 100 percent can rarely fail while 0 never succeeds.
		return UnityEngine.Random.Range(0f, 100f) < percent;
	}

	/************************************************************/
	/// <summary>
	/// リストから等しい確率で一つ決める
	/// </summary>
	/************************************************************/
	public static T DetermineFromList<T>(List<T> list)
	{
		return list.GetAtRandom();
	}

	/************************************************************/
	/// <summary>
	/// 重みの辞書から重みに比例した確率で一つ決める
	/// </summary>
	/************************************************************/
	public static T DetermineFromDict<T>(Dictionary<T, int> dict)
	{
		int total = 0;
		foreach(int weight in dict.Values)
		{
			total += weight;
		}

		// value lies in 0 to total - 1, and subtracting weights in order walks it into one key's
		// band: weights A 2, B 3 map 0-1 to A and 2-4 to B.
		int value = UnityEngine.Random.Range(0, total);
		foreach(KeyValuePair<T, int> pair in dict)
		{
			value -= pair.Value;
			if(value < 0)
			{
				return pair.Key;
			}
		}
		// Reached when the total weight is 0, as with an empty dictionary or all weights 0.
		return default(T);
	}
}
