/*
 * Width and height of a map, with an inclusive bounds check for positions.
 */
using System;

/// <summary>
/// マップの大きさ
/// </summary>
[Serializable]
public class MapSize
{
    public int Width;
    public int Height;

    /// <summary>
    /// 位置がマップの範囲内か
    /// </summary>
    public bool IsInRange(MapPosition position)
    {
        // Both ends count: a Width of 10 admits X from 0 to 10.
        return position.X >= 0 && position.X <= Width && position.Y >= 0 && position.Y <= Height;
    }
}
