/// <summary>
/// リソースフォルダ設定のパス
/// </summary>
/// <remarks>
/// 補足：
/// コードから呼び出しているリソースは、Resources/の下に配置してください
/// 親フォルダ名は気にしなくて大丈夫です
///</remarks>
public static class ResourcesDirectoryPath {
    /// <summary>
    /// オーディオ
    /// </summary>
    public const string AUDIO = "Audio";

    /// <summary>
    /// Subfolder paths use forward slashes, the form Resources.Load expects, and are relative to a
    /// Resources folder.
    /// </summary>
    public const string AUDIO_BGM = "Audio/BGM";

    public const string AUDIO_SE = "Audio/SE";

    /// <summary>
    /// FONT and DATA are top-level folders that ResourcesFilePath prefixes onto font and data asset
    /// names.
    /// </summary>
    public const string FONT = "Font";

    public const string DATA = "Data";

    public const string ENLPROJ = "en.lproj";

    /// <summary>
    /// プレハブ
    /// </summary>
    public const string PREFABS = "Prefabs";

    /// <summary>
    /// Built by concatenating constants, so it folds to "Prefabs/Animation"; renaming PREFABS
    /// changes every path derived from it.
    /// </summary>
    public const string PREFABS_ANIMATION = PREFABS + "/" + "Animation";

    /// <summary>
    /// Nests one level deeper: "Prefabs/Animation/TrapAnimation".
    /// </summary>
    public const string PREFABS_ANIMATION_TRAP_ANIMATION = PREFABS_ANIMATION + "/" + "TrapAnimation";

    public const string PREFABS_EFFECT = PREFABS + "/" + "Effect";

    public const string PREFABS_FACILITY = PREFABS + "/" + "Facility";

    public const string PREFABS_MANAGER = PREFABS + "/" + "Manager";

    public const string PREFABS_RIDE_OBJECT = PREFABS + "/" + "RideObject";

    public const string PREFABS_SPRITE = PREFABS + "/" + "Sprite";

    public const string PREFABS_UI = PREFABS + "/" + "UI";

    /// <summary>
    /// MATERIAL, TEXTURE and ICONS are top-level folders, not under PREFABS.
    /// </summary>
    public const string MATERIAL = "Material";

    public const string TEXTURE = "Texture";

    public const string ICONS = "Icons";

    /// <summary>
    /// Folds to "Texture/Processing"; each of the five constants below appends one folder, so
    /// TEXTURE_PROCESSING_TITLE becomes "Texture/Processing/Title".
    /// </summary>
    public const string TEXTURE_PROCESSING = TEXTURE + "/" + "Processing";

    public const string TEXTURE_PROCESSING_CHARGING = TEXTURE_PROCESSING + "/" + "Charging";

    public const string TEXTURE_PROCESSING_COMMON = TEXTURE_PROCESSING + "/" + "Common";

    public const string TEXTURE_PROCESSING_DUNGEON = TEXTURE_PROCESSING + "/" + "Dungeon";

    public const string TEXTURE_PROCESSING_JOB_SELECT = TEXTURE_PROCESSING + "/" + "JobSelect";

    public const string TEXTURE_PROCESSING_TITLE = TEXTURE_PROCESSING + "/" + "Title";
}
