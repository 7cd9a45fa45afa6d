/// <summary>
/// The different HTTP methods that we need
/// </summary>
public enum FB_HttpMethod
{
    /// <summary>
    /// This is a GET
    /// </summary>
    GET,

    /// <summary>
    /// This is a POST
    /// </summary>
    POST,

    /// <summary>
    /// This is a DELETE
    /// </summary>
    DELETE,
}
