#if UNITY_ANDROID

using UnityEngine;
using System.Linq;

/// <summary>
/// Turn based multiplayer matches sort order.
/// </summary>
public enum GP_TBM_MatchesSortOrder {
    ///Sorts matches from most recent to last.
	SORT_ORDER_MOST_RECENT_FIRST = 0,

	SORT_ORDER_SOCIAL_AGGREGATION = 1,
}


#endif
