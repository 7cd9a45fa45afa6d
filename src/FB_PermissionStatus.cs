/// <summary>
/// Permission status as a result of checking using the Facebook SDK.
/// </summary>
public enum FB_PermissionStatus
{
    /// <summary>
    /// Permission result - granted
    /// </summary>
    Granted,

    /// <summary>
    /// Permission result - declined
    /// </summary>
    Declined,
}
