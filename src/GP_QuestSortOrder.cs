#if UNITY_ANDROID

using UnityEngine;

/// <summary>
/// Play Games quests sort order.
/// </summary>
public enum GP_QuestSortOrder {
	///Sets quest sort order to be most recently updated first
	SORT_ORDER_RECENTLY_UPDATED_FIRST   = 0,
	///Sets quest sort order to be ending quests first
	SORT_ORDER_ENDING_SOON_FIRST        = 1,
};

#endif
