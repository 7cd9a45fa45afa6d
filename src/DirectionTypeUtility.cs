/*
 * Converts directions on the grid. One method turns a DirectionType into a unit Vector2, with Top
 * as +y and Right as +x. The other rotates a direction given relative to a character's facing,
 * where local Top means straight ahead, into a world direction. Each facing uses its own fixed
 * table rather than arithmetic, so the result does not depend on the enum's numeric order.
 */
using UnityEngine;

/// <summary>
/// この人物から見た方向を、ワールド座標基準の方向に変換する。
/// </summary>
public static class DirectionTypeUtility
{
    /// <summary>
    /// 方向をベクトルにする
    /// </summary>
    public static Vector2 DirectionTypeToVector2(DirectionType directionType)
    {
        // Values matched by no case leave this zero, so an unknown direction gives no movement.
        Vector2 direction = Vector2.zero;

        switch (directionType)
        {
            case DirectionType.Top:
                direction.y = 1.0f;
                break;
            case DirectionType.Bottom:
                direction.y = -1f;
                break;
            case DirectionType.Right:
                direction.x = 1f;
                break;
            case DirectionType.Left:
                direction.x = -1f;
                break;
            default:
                break;
        }

        return direction;
    }

    /// <summary>
    /// ローカル方向をワールド方向へ変換
    /// </summary>
    public static DirectionType LocalDirectionToWorldDirection(DirectionType facingDirection, DirectionType localDirection)
    {
        // 前方ならば向いている方向そのまま
        if (localDirection == DirectionType.Top)
        {
            // Ahead is always the facing itself for every facing, e.g. facing Right with local Top
            // gives Right.
            return facingDirection;
        }

        // 下を向いているとき
        if (facingDirection == DirectionType.Bottom)
        {
            // R→L
            // L→R
            // B→T
            if (localDirection == DirectionType.Bottom)
            {
                // Facing Bottom is a half turn from Top: behind becomes world Top, and left and
                // right swap.
                return DirectionType.Top;
            }
            else if (localDirection == DirectionType.Left)
            {
                return DirectionType.Right;
            }
            else if (localDirection == DirectionType.Right)
            {
                return DirectionType.Left;
            }
        }
        // 左を向いているとき
        else if (facingDirection == DirectionType.Left)
        {
            // L→B
            // R→T
            // B→R
            if (localDirection == DirectionType.Bottom)
            {
                // Facing Left: behind is Right, the character's left hand points Bottom and its
                // right hand points Top.
                return DirectionType.Right;
            }
            else if (localDirection == DirectionType.Left)
            {
                return DirectionType.Bottom;
            }
            else if (localDirection == DirectionType.Right)
            {
                return DirectionType.Top;
            }

        }
        // 右を向いているとき
        else if (facingDirection == DirectionType.Right)
        {
            // L→T
            // R→B
            // B→L
            if (localDirection == DirectionType.Bottom)
            {
                // Facing Right: behind is Left, the left hand points Top and the right hand points
                // Bottom.
                return DirectionType.Left;
            }
            else if (localDirection == DirectionType.Left)
            {
                return DirectionType.Top;
            }
            else if (localDirection == DirectionType.Right)
            {
                return DirectionType.Bottom;
            }
        }

        // When facing Top, or for any unlisted value, the local direction is already the world
        // direction.
        return localDirection;
    }
}
