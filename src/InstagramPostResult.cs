/// <summary>
/// Instagram post result.
/// </summary>
public enum InstagramPostResult {
	/// <summary>
	/// Values are explicit integers, so a result code received as a number maps straight onto a
	/// member; keep them fixed.
	/// </summary>
	RESULT_OK = 0,
	NO_APPLICATION_INSTALLED = 1,
	USER_CANCELLED=2,
	SYSTEM_VERSION_ERROR=3,
	INTERNAL_EXCEPTION=4
}
