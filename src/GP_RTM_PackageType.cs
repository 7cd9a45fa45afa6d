#if UNITY_ANDROID

using UnityEngine;

public enum GP_RTM_PackageType {
	RELIABLE, UNRELIABLE
}

#endif
