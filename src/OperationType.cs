/// <summary>
/// Enumerates operation kinds, with None at zero as the default value.
/// </summary>
public enum OperationType
{
    None = 0,
    Wait = 1,
    WaitAfter = 2,
    Move = 3
}
