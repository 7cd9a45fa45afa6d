/// <summary>
/// An enum wrapper for picture size
/// </summary>
public enum FB_ProfileImageSize
{
    /// <summary>
    /// Large
    /// </summary>
    large,

    /// <summary>
    /// Normal
    /// </summary>
    normal,

    /// <summary>
    /// Small size image
    /// </summary>
    small,

    /// <summary>
    /// Square image
    /// </summary>
    square
}
