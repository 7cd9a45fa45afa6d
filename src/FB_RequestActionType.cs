/// <summary>
/// Request action types for apprequests.
/// </summary>
public enum FB_RequestActionType
{
    /// <summary>
    /// Sends the request directly to the recipients.
    /// </summary>
    Send,

    /// <summary>
    /// Asks the recipients to request the action from the sender.
    /// </summary>
    AskFor,

    /// <summary>
    /// It is the recipient's turn to take an action.
    /// </summary>
    Turn,

    /// <summary>
    /// The type is undefined.
    /// </summary>
    Undefined,
}
