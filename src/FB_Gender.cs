/// <summary>
/// Match for the getgender enum
/// </summary>
public enum FB_Gender
{
    /// <summary>
    /// Male
    /// </summary>
    Male = 1,

    /// <summary>
    /// Female
    /// </summary>
    Female = 2,
}
