/*
 * A grid cell as an integer X/Y pair, one cell per world unit, with conversion to and from world
 * space, single-step movement, direction and step distance to another cell, and value equality.
 * Being a mutable struct, Advance changes only the copy it is called on.
 */
using System;
using UnityEngine;

/// <summary>
/// マップ上の位置（1マス = ワールド座標の1単位）
/// </summary>
[Serializable]
public struct MapPosition
{
    public int X;
    public int Y;

    public MapPosition(int x, int y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// ワールド座標からマップ上の位置に変換する
    /// </summary>
    public static MapPosition WorldPoistionToMapPosition(Vector3 worldPosition)
    {
        // Rounding maps a world point to the nearest cell, e.g. (2.6, -0.4) becomes (3, 0).
        return new MapPosition(Mathf.RoundToInt(worldPosition.x), Mathf.RoundToInt(worldPosition.y));
    }

    /// <summary>
    /// ワールド座標に変換する
    /// </summary>
    public Vector3 ToWorldPoistion()
    {
        return new Vector3(X, Y, 0);
    }

    /// <summary>
    /// 指定方向に1マス進める
    /// </summary>
    public void Advance(DirectionType direction)
    {
        Vector2 vector = DirectionTypeUtility.DirectionTypeToVector2(direction);
        // The direction vector's parts are cut to int, so only whole unit steps move the position.
        X += (int)vector.x;
        Y += (int)vector.y;
    }

    /// <summary>
    /// 対象への方向（差の大きい軸を優先）
    /// </summary>
    public DirectionType GetDirection(MapPosition target)
    {
        MapPosition gap = target - this;
        // Ties go to the horizontal axis, so a gap of (2, -2) gives Right; only a zero X gap falls
        // to vertical, and the same cell gives Bottom.
        if (Mathf.Abs(gap.X) >= Mathf.Abs(gap.Y) && gap.X != 0)
        {
            return gap.X > 0 ? DirectionType.Right : DirectionType.Left;
        }
        return gap.Y > 0 ? DirectionType.Top : DirectionType.Bottom;
    }

    /// <summary>
    /// 対象までの距離（上下左右の移動数）
    /// </summary>
    public int GetDistance(MapPosition target)
    {
        // Counts steps along the grid, so (0, 0) to (2, 3) is 5.
        return Mathf.Abs(target.X - X) + Mathf.Abs(target.Y - Y);
    }

    /// <summary>
    /// 上下左右に隣接しているか
    /// </summary>
    public bool IsWithAdjacent(MapPosition target)
    {
        return GetDistance(target) == 1;
    }

    public static MapPosition operator +(MapPosition a, MapPosition b) { return new MapPosition(a.X + b.X, a.Y + b.Y); }
    public static MapPosition operator -(MapPosition a, MapPosition b) { return new MapPosition(a.X - b.X, a.Y - b.Y); }
    public static bool operator ==(MapPosition a, MapPosition b) { return a.X == b.X && a.Y == b.Y; }
    public static bool operator !=(MapPosition a, MapPosition b) { return !(a == b); }
    public override bool Equals(object obj) { return obj is MapPosition && this == (MapPosition)obj; }
    /// <summary>
    /// Equal positions give equal hashes, as Equals requires.
    /// </summary>
    public override int GetHashCode() { return X * 1000 + Y; }
    public override string ToString() { return "(" + X + ", " + Y + ")"; }
}
