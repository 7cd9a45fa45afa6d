using UnityEngine;

public static class CommonCalculator
{

    /// <summary>
    /// from Point1 to Point2 Vector2 degree
    /// </summary>
    /// <param name="p1"> from </param>
    /// <param name="p2"> to </param>
    public static float GetAim(Vector2 p1, Vector2 p2)
    {
        var dx = p2.x - p1.x;
        var dy = p2.y - p1.y;

        // Atan2 gives an angle from the +x axis in the range -180 to 180 degrees, e.g. (0,0) to
        // (0,1) gives 90.
        var rad = Mathf.Atan2(dy, dx);
        return rad * Mathf.Rad2Deg;
    }


    /// <summary>
    /// 開始地点と終了地点から方向ベクトルを求める
    /// </summary>
    public static Vector3 GetDirection(Vector3 start, Vector3 goal)
    {
        var vec = goal - start;
        var dist = vec.magnitude;

        // If start equals goal, dist is 0 and the result has NaN components.
        return vec / dist;
    }


    /// <summary>
    /// Sum of absolute RGB differences, ignoring alpha; range 0 to 3, e.g. black to white is 3.
    /// </summary>
    public static float GetColorDistance(Color color1, Color color2)
    {
        var distance = 0f;

        distance += Mathf.Abs(color1.r - color2.r);
        distance += Mathf.Abs(color1.g - color2.g);
        distance += Mathf.Abs(color1.b - color2.b);

        return distance;
    }
}
