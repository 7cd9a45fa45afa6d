using UnityEngine;

/// <summary>
/// Each mask is one bit shifted by its layer number, e.g. PLAYER is 1 &lt;&lt; 10 = 1024; masks
/// combine with bitwise OR.
/// </summary>
public static class LayerMaskNo {

    // Built-in（組み込み済みレイヤマスク）

    /// <summary>
    /// Builtin layer 'Default'
    /// </summary>
    public const int DEFAULT = 1 << LayerNo.DEFAULT;

    /// <summary>
    /// Builtin layer 'TransparentFX'
    /// </summary>
    public const int TRANSPARENT_FX = 1 << LayerNo.TRANSPARENT_FX;

    /// <summary>
    /// Builtin layer 'IgnoreRaycast'
    /// </summary>
    public const int IGNORE_RAYCAST = 1 << LayerNo.IGNORE_RAYCAST;

    /// <summary>
    /// Builtin layer 'Water'
    /// </summary>
    public const int WATER = 1 << LayerNo.WATER;

    /// <summary>
    /// Builtin layer 'UI'
    /// </summary>
    public const int UI = 1 << LayerNo.UI;


    // User Layers（ユーザー定義レイヤマスク）

    /// <summary>
    /// User layer 'Back'.
    /// </summary>
    public const int BACK = 1 << LayerNo.BACK;

    /// <summary>
    /// User layer 'Item'
    /// </summary>
    public const int ITEM = 1 << LayerNo.ITEM;

    // User Layers(ユーザー定義レイヤマスク）

    /// <summary>
    /// User layer 'Player'.
    /// </summary>
    public const int PLAYER = 1 << LayerNo.PLAYER;

    /// <summary>
    /// User layer 'PriorToUI'
    /// </summary>
    public const int PRIOR_TO_UI = 1 << LayerNo.PRIOR_TO_UI;

    /// <summary>
    /// User layer 'Effect'
    /// </summary>
    public const int EFFECT = 1 << LayerNo.EFFECT;
}
