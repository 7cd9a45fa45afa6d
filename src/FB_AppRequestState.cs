/// <summary>
/// State of the request.
/// </summary>
public enum FB_AppRequestState
{
    /// <summary>
    /// The state is pending.
    /// </summary>
    Pending,

    /// <summary>
    /// The state is deleted.
    /// </summary>
    Deleted,
}
