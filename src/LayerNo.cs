using UnityEngine;

/// <summary>
/// Numbers must equal the layer slots in the Unity tag and layer settings; Unity layers run from 0
/// to 31.
/// </summary>
public static class LayerNo
{ // レイヤー番号
    // Built-in(組み込み済みレイヤー番号)

    ///Builtin layer 'Default'
    public const int DEFAULT = 0;
    ///Builtin layer 'TransparentFX'
    public const int TRANSPARENT_FX = 1;

    ///Builtin layer 'IgnoreRaycast'
    public const int IGNORE_RAYCAST = 2;

    ///Builtin layer 'Water'
    public const int WATER = 4;

    ///Builtin layer 'UI'
    public const int UI = 5;
    // User Layers(ユーザー定義レイヤー番号)

    /// User layer 'Back'
    public const int BACK = 8;

    /// User layer 'Item'
    public const int ITEM = 9;

    // User Layers(ユーザー定義レイヤー番号)

    /// User layer 'Player'
    public const int PLAYER = 10;

    /// User layer 'PriorToUI'
    public const int PRIOR_TO_UI = 12;

    /// User layer 'Effect'
    public const int EFFECT = 11;
}
