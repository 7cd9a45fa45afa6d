using UnityEngine;

#if UNITY_ANDROID

/// <summary>
/// Google purchase state.
/// </summary>
public enum GooglePurchaseState {
	PURCHASED,
	CANCELED,
	REFUNDED
}

#endif
