/*
 * Gathers game-wide constants: pixel and tile scale, HP and coin caps, statue cost and spacing,
 * dragon and artifact keys, and animation timings. It also has a helper that builds artifact keys
 * from a floor number.
 */
using System.Collections.Generic;

/// <summary>
/// どんなゲームにも共通するデータはここにまとめる
/// </summary>
public static class GameDataFormat
{
    public const float PIXELS_TO_UNITS = 100.0f;
    public const float TILE_SIZE = 0.16f;

    // キャラクタ
    public const int PLAYER_MAX_HP = 99;
    public const int HAVE_COIN_MAX = 99999;
    /// <summary>
    /// Caps the coins held inside a dungeon run, while HAVE_COIN_MAX caps the coins UserData keeps
    /// across runs.
    /// </summary>
    public const int DUGENO_HAVE_COIN_MAX = 9999;

    // 難易度
    public const float STATURE_COST_RATE = 0.1f;    // 銅像に払う所持コインの割合
    /// <summary>
    /// With 3, statues stand on floors 3, 6, 9 and so on.
    /// </summary>
    public const int STATURE_HIERARCHY = 3;         // 銅像がある階層の間隔（3F毎など）

    // 伝説ドラゴン関連
    public const string DRAGON_KEY = "Dragon";
    public const string HOW_TO_PLAY_EVENT_KEY = "HowToPlay";

    // 秘宝関連
    private const string ARTIFACT_KEY_BASE = "Artifact";
    /// <summary>
    /// Holds "Artifact0" and "Artifact10" up to "Artifact40"; GetArtifactKey(20) builds
    /// "Artifact20", which matches an entry.
    /// </summary>
    public static readonly List<string> ARTIFACT_KEY_LIST = new List<string>() { ARTIFACT_KEY_BASE + "0", ARTIFACT_KEY_BASE + "10", ARTIFACT_KEY_BASE + "20", ARTIFACT_KEY_BASE + "30", ARTIFACT_KEY_BASE + "40" };
   

    // ------------------------ 各種演出時間 ------------------------ 
    public const float MOVE_TIME = 0.2f;
    public const float ATTACK_TIME = 0.15f;
    public const float SHAKE_TIME = 0.0375f;
    public const float DAMAGE_TEXT_ANIMATION_TIME = 0.3f;
    public const float SE_OPEN_WINDOW_DELAY = 0.15f;
    public const float CLOSE_WINDOW_TIME = 0.7f;


    public static string GetArtifactKey(int hierarchy) { return ARTIFACT_KEY_BASE + hierarchy.ToString(); }
}
