/// <summary>
/// Row-major 3x3 grid: value / 3 gives the row and value % 3 the column, e.g. Right = 5 gives row
/// 1, column 2.
/// </summary>
public enum ScreenPosition
{
    UpperLeft, UpperMiddle, UpperRight,
    Left, Middle, Right,
    LowerLeft, LowerMiddle, LowerRight
}
