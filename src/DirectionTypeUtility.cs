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
        // Any value other than the four directions gives Vector2.zero.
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
    public static DirectionType LocalDirectionToWorldDirection(DirectionType localDirection, DirectionType targetDirection)
    {
        // 前方ならば向いている方向そのまま
        if (targetDirection == DirectionType.Top)
        {
            return localDirection;
        }

        // 下を向いているとき
        if (localDirection == DirectionType.Bottom)
        {
            // R→L
            // L→R
            // B→T
            if (targetDirection == DirectionType.Bottom)
            {
                return DirectionType.Top;
            }
            else if (targetDirection == DirectionType.Left)
            {
                return DirectionType.Right;
            }
            else if (targetDirection == DirectionType.Right)
            {
                return DirectionType.Left;
            }
        }
        // 左を向いているとき
        else if (localDirection == DirectionType.Left)
        {
            // L→B
            // R→T
            // B→R
            if (targetDirection == DirectionType.Bottom)
            {
                return DirectionType.Right;
            }
            else if (targetDirection == DirectionType.Left)
            {
                return DirectionType.Bottom;
            }
            else if (targetDirection == DirectionType.Right)
            {
                return DirectionType.Top;
            }

        }
        // 右を向いているとき
        else if (localDirection == DirectionType.Right)
        {
            // L→T
            // R→B
            // B→L
            if (targetDirection == DirectionType.Bottom)
            {
                return DirectionType.Left;
            }
            else if (targetDirection == DirectionType.Left)
            {
                return DirectionType.Top;
            }
            else if (targetDirection == DirectionType.Right)
            {
                return DirectionType.Bottom;
            }
        }

        // When facing Top, or for any unlisted value, the target direction is already the world
        // direction.
        return targetDirection;
    }
}
