using UnityEngine;

/// <summary>
/// Column indexes for one row of the text CSV: the key followed by the Japanese and English text.
/// </summary>
public static class TextDataKeyNo
{
    //Csvの1行の要素数 = [KEY, JP, EN] = 3
    public const int KEY = 0;
    public const int JP = 1;
    public const int EN = 2;
}
