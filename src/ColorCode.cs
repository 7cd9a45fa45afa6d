/*
 * Holds shared color constants: hex strings with matching Color values for the accent labels,
 * top-and-bottom gradient pairs, and two gray tones. Every member is const or static readonly, so
 * the values are fixed once the class is first used.
 */
using UnityEngine;

/// <summary>
/// 色に関するデータはここにまとめる
/// </summary>
public static class ColorCode
{
    // 差し色部分の16進数表示
    public const string GREEN_LABEL_HEXADECIMAL = "82d69b";
    public const string RED_LABEL_HEXADECIMAL = "ff4d4d";
    public const string BLUE_LABEL_HEXADECIMAL = "58cfff";

    // グラデーション（上の色、下の色）
    public static readonly GradientColor YELLOW_GRADIENT = new GradientColor(new Color(1.0f, 1.0f, 0.7647f), new Color(1.0f, 1.0f, 0.0f));
    public static readonly GradientColor ORENGE_GRADIENT = new GradientColor(new Color(0.9764f, 0.6705f, 0.3725f), new Color(1.0f, 0.4901f, 0.0f));
    public static readonly GradientColor RED_GRADIENT = new GradientColor(new Color(0.9764f, 0.5961f, 0.4588f), new Color(1.0f, 0.2588f, 0.1098f));
    public static readonly GradientColor PURPLE_GRADIENT = new GradientColor(new Color(0.9765f, 0.7215f, 1.0f), new Color(0.8471f, 0.4667f, 0.9765f));
    public static readonly GradientColor BLUE_PURPLE_GRADIENT = new GradientColor(new Color(0.7647f, 0.6274f, 0.9725f), new Color(0.6431f, 0.4352f, 1.0f));
    public static readonly GradientColor BLUE_GRADIENT = new GradientColor(new Color(0.6705f, 0.8431f, 1.0f), new Color(0.4509f, 0.7451f, 1.0f));
    public static readonly GradientColor GREEN_GRADIENT = new GradientColor(new Color(0.8235f, 1.0f, 0.8667f), new Color(0.5176f, 0.8431f, 0.6f));

    // 差し色自体
    public static readonly Color GOLD_LABEL = new Color(0.95f, 0.83f, 0.35f);
    /// <summary>
    /// Each channel is its hex pair divided by 255, for example 0x82 = 130 and 130/255 ≈ 0.5098, so
    /// GREEN_LABEL matches GREEN_LABEL_HEXADECIMAL, and the RED and BLUE pairs match the same way.
    /// </summary>
    public static readonly Color GREEN_LABEL = new Color(0.5098f, 0.8392f, 0.6078f);
    public static readonly Color RED_LABEL = new Color(1.0f, 0.3019f, 0.3019f);
    public static readonly Color BLUE_LABEL = new Color(0.345f, 0.8118f, 1.0f);
    public static readonly Color INVALID = new Color(0.2f, 0.2f, 0.2f);
    public static readonly Color SELECTED_BUTTON = new Color(0.6f, 0.6f, 0.6f);

    /// <summary>
    /// グラデーションカラーの構造体
    /// </summary>
    public struct GradientColor
    {
        /// <summary>
        /// These fields are public and mutable, but the gradient constants are readonly fields of
        /// this struct type, so their Top and Bottom can't be reassigned through them.
        /// </summary>
        public Color Top;
        public Color Bottom;

        public GradientColor(Color top, Color bottom)
        {
            Top = top;
            Bottom = bottom;
        }
    }
}
