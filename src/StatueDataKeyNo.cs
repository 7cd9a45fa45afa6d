using UnityEngine;

/// <summary>
/// Column indexes into one row of the statue CSV; each row must have all six fields or reading
/// INFO_EN goes out of range.
/// </summary>
public static class StatueDataKeyNo
{
    //Csvの1行の要素数 = [KEY, NAME_JP, NAME_EN, FLOOR_NUM, INFO_JP, INFO_EN] = 6
    public const int KEY = 0;
    public const int NAME_JP = 1;
    public const int NAME_EN = 2;
    /// <summary>
    /// Read as text from the CSV, so a caller has to parse it to a number.
    /// </summary>
    public const int FLOOR_NUM = 3;
    public const int INFO_JP = 4;
    public const int INFO_EN = 5;
}
