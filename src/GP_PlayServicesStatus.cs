/// <summary>
/// Play services status.
/// </summary>
using UnityEngine;

#if UNITY_ANDROID
/// <summary>
/// Play services status.
/// </summary>
public enum GP_PlayServicesStatus {
	SUCCESS = 0,
	SERVICE_MISSING = 1,
	SERVICE_UPDATING = 18,
	SERVICE_VERSION_UPDATE_REQUIRED = 2,
	SERVICE_DISABLED = 3,
	SERVICE_INVALID = 9
}
#endif
