/// <summary>
/// リソースファイルのパス
/// </summary>
/// <remarks>
/// 補足：
/// コードから呼び出しているリソースは、Resources/の下に配置してください
/// 親フォルダ名は気にしなくて大丈夫です
///</remarks>
public static class ResourcesFilePath
{
    /// <summary>
    /// Settings assets sit directly under a Resources folder, so these four names carry no
    /// subfolder and are used as the whole path.
    /// </summary>
    public const string ASSET_DEFINE_SYMBOL_SETTING = "DefineSymbolSetting";

    /// <summary>
    /// Like the neighbouring settings names, this string is the entire Resources path, so the
    /// asset's file name must equal it exactly.
    /// </summary>
    public const string ASSET_ANDROID_NATIVE_SETTINGS = "AndroidNativeSettings";

    public const string ASSET_SOCIAL_SETTINGS = "SocialSettings";

    public const string ASSET_XCODE_PROJECT_SETTING = "XcodeProjectSetting";

    /// <summary>
    /// Data assets are addressed as "Data/&lt;name&gt;" with no file extension, the form
    /// Resources.Load takes; for example this resolves to "Data/DrugData".
    /// </summary>
    public const string ASSET_DRUG_DATA = ResourcesDirectoryPath.DATA + "/" + "DrugData";

    public const string ASSET_ENEMY_DATA = ResourcesDirectoryPath.DATA + "/" + "EnemyData";

    public const string ASSET_EQUIPMENT_DATA = ResourcesDirectoryPath.DATA + "/" + "EquipmentData";

    public const string ASSET_EVENT_DATA = ResourcesDirectoryPath.DATA + "/" + "EventData";

    /// <summary>
    /// Each data path is built from ResourcesDirectoryPath.DATA, so renaming that folder constant
    /// moves all eleven data paths together.
    /// </summary>
    public const string ASSET_JOB_DATA = ResourcesDirectoryPath.DATA + "/" + "JobData";

    public const string ASSET_LEVEL_DATA = ResourcesDirectoryPath.DATA + "/" + "LevelData";

    public const string ASSET_SCENE_DATA = ResourcesDirectoryPath.DATA + "/" + "SceneData";

    public const string ASSET_STATUE_DATA = ResourcesDirectoryPath.DATA + "/" + "StatueData";

    public const string ASSET_TEXT_DATA = ResourcesDirectoryPath.DATA + "/" + "TextData";

    /// <summary>
    /// Keeps the same "Data/&lt;name&gt;" shape, resolving to "Data/TmpData".
    /// </summary>
    public const string ASSET_TMP_DATA = ResourcesDirectoryPath.DATA + "/" + "TmpData";

    public const string ASSET_TRAP_DATA = ResourcesDirectoryPath.DATA + "/" + "TrapData";

    /// <summary>
    /// Unlike the other prefabs, this one has no folder prefix and is looked up at the root of a
    /// Resources folder.
    /// </summary>
    public const string PREFAB_UIFAKE_STORE_CANVAS = "UIFakeStoreCanvas"; // Prefab

    /// <summary>
    /// Manager prefabs resolve under Prefabs/Manager; this one becomes "Prefabs/Manager/AdManager".
    /// </summary>
    public const string PREFAB_AD_MANAGER = ResourcesDirectoryPath.PREFABS_MANAGER + "/" + "AdManager"; // Prefab

    public const string PREFAB_MOVIE_AD_MANAGER = ResourcesDirectoryPath.PREFABS_MANAGER + "/" + "MovieAdManager"; // Prefab

    /// <summary>
    /// Facility prefabs go through ResourcesDirectoryPath.PREFABS_FACILITY, giving
    /// "Prefabs/Facility/GoddessStatue".
    /// </summary>
    public const string PREFAB_GODDESS_STATUE = ResourcesDirectoryPath.PREFABS_FACILITY + "/" + "GoddessStatue";

    /// <summary>
    /// Ride object prefabs resolve to "Prefabs/RideObject/&lt;name&gt;", here
    /// "Prefabs/RideObject/Artifact".
    /// </summary>
    public const string PREFAB_ARTIFACT = ResourcesDirectoryPath.PREFABS_RIDE_OBJECT + "/" + "Artifact";

    public const string PREFAB_BOOK_SCROLL_PARTS = ResourcesDirectoryPath.PREFABS_UI + "/" + "BookScrollParts"; // Prefab

    /// <summary>
    /// UI prefabs resolve under Prefabs/UI; this one becomes "Prefabs/UI/DamageText".
    /// </summary>
    public const string PREFAB_DAMAGE_TEXT = ResourcesDirectoryPath.PREFABS_UI + "/" + "DamageText";

    /// <summary>
    /// Trap animation prefabs sit three folders deep: this constant folds to
    /// "Prefabs/Animation/TrapAnimation/TrapNeedleAnimation".
    /// </summary>
    public const string PREFAB_TRAP_NEEDLE_ANIMATION = ResourcesDirectoryPath.PREFABS_ANIMATION_TRAP_ANIMATION + "/" + "TrapNeedleAnimation";

    public const string PREFAB_TRAP_CALL_MONSTER_ANIMATION = ResourcesDirectoryPath.PREFABS_ANIMATION_TRAP_ANIMATION + "/" + "TrapCallMonsterAnimation";

    public const string PREFAB_TRAP_ROCKFALL_ANIMATION = ResourcesDirectoryPath.PREFABS_ANIMATION_TRAP_ANIMATION + "/" + "TrapRockfallAnimation";

    public const string PREFAB_DEVIL_STATUE = ResourcesDirectoryPath.PREFABS_FACILITY + "/" + "DevilStatue";

    public const string PREFAB_DUNGEON_INFO_WINDOW = ResourcesDirectoryPath.PREFABS_UI + "/" + "DungeonInfoWindow"; // Prefab

    public const string PREFAB_DUNGEON_INFO_WINDOW_SET = ResourcesDirectoryPath.PREFABS_UI + "/" + "DungeonInfoWindowSet"; // Prefab

    /// <summary>
    /// Sprite prefabs resolve under Prefabs/Sprite, for example "Prefabs/Sprite/Enemy".
    /// </summary>
    public const string PREFAB_ENEMY = ResourcesDirectoryPath.PREFABS_SPRITE + "/" + "Enemy";

    public const string PREFAB_ENEMY_COIN = ResourcesDirectoryPath.PREFABS_SPRITE + "/" + "EnemyCoin";

    public const string PREFAB_ENEMY_THROW_WEAPON = ResourcesDirectoryPath.PREFABS_SPRITE + "/" + "EnemyThrowWeapon";

    public const string PREFAB_EVENT_IMAGE = ResourcesDirectoryPath.PREFABS_SPRITE + "/" + "EventImage";

    /// <summary>
    /// Among these constants, only this one uses PREFABS_EFFECT, giving
    /// "Prefabs/Effect/ExplosionEffect".
    /// </summary>
    public const string PREFAB_EXPLOSION_EFFECT = ResourcesDirectoryPath.PREFABS_EFFECT + "/" + "ExplosionEffect";

    public const string PREFAB_FLOOR = ResourcesDirectoryPath.PREFABS_SPRITE + "/" + "Floor";

    public const string PREFAB_MAGIC_GATE = ResourcesDirectoryPath.PREFABS_RIDE_OBJECT + "/" + "MagicGate";

    public const string PREFAB_PLAYER = ResourcesDirectoryPath.PREFABS_SPRITE + "/" + "Player";

    public const string PREFAB_SCENE_NAVIGATOR = ResourcesDirectoryPath.PREFABS_MANAGER + "/" + "SceneNavigator"; // Prefab

    public const string PREFAB_SPRITE_MANAGER = ResourcesDirectoryPath.PREFABS_MANAGER + "/" + "SpriteManager"; // Prefab

    public const string PREFAB_STAIRS = ResourcesDirectoryPath.PREFABS_RIDE_OBJECT + "/" + "Stairs";

    /// <summary>
    /// Differs from PREFAB_STAIRS only by the Switch suffix; both live in Prefabs/RideObject.
    /// </summary>
    public const string PREFAB_STAIRS_SWITCH = ResourcesDirectoryPath.PREFABS_RIDE_OBJECT + "/" + "StairsSwitch";

    public const string PREFAB_TRAP_TRIGGER = ResourcesDirectoryPath.PREFABS_RIDE_OBJECT + "/" + "TrapTrigger";

    public const string PREFAB_TREASURE_BOX = ResourcesDirectoryPath.PREFABS_FACILITY + "/" + "TreasureBox";

    public const string PREFAB_WALL = ResourcesDirectoryPath.PREFABS_SPRITE + "/" + "Wall";

    public const string PREFAB_WARP_GATE = ResourcesDirectoryPath.PREFABS_RIDE_OBJECT + "/" + "WarpGate";

    /// <summary>
    /// Written as a literal rather than built from ResourcesDirectoryPath.MATERIAL, so it keeps
    /// "Material/" even if that folder constant is changed.
    /// </summary>
    public const string MATERIAL_COMMON_MATERIAL = "Material/CommonMaterial";

    /// <summary>
    /// Despite the SHADER prefix, this path points into the Material folder, folding to
    /// "Material/Sprites-1bit".
    /// </summary>
    public const string SHADER_SPRITES1BIT = ResourcesDirectoryPath.MATERIAL + "/" + "Sprites-1bit"; // Material(白黒Sprites)

    public const string SHADER_SPRITES_MY_DEFAULT = ResourcesDirectoryPath.MATERIAL + "/" + "Sprites-MyDefault"; // Material(ノーマルSprites)

    /// <summary>
    /// BGM paths are literals that repeat the text of ResourcesDirectoryPath.AUDIO_BGM instead of
    /// concatenating it, so the two must be edited together.
    /// </summary>
    public const string AUDIO_BGM_01_TITLE = "Audio/BGM/BGM_01_Title";

    public const string AUDIO_BGM_02_DUNGEON = "Audio/BGM/BGM_02_Dungeon";

    public const string AUDIO_BGM_03_DRAGON = "Audio/BGM/BGM_03_Dragon";

    public const string AUDIO_BGM_04_LAST_BOSS = "Audio/BGM/BGM_04_LastBoss";

    public const string AUDIO_BGM_05_RESULT = "Audio/BGM/BGM_05_Result";

    public const string AUDIO_BGM_06_GAME_CLEAR = "Audio/BGM/BGM_06_GameClear";

    /// <summary>
    /// Sound effect paths likewise spell out "Audio/SE/" by hand, matching
    /// ResourcesDirectoryPath.AUDIO_SE only by text.
    /// </summary>
    public const string AUDIO_SE_ATTACK = "Audio/SE/SE_Attack";

    public const string AUDIO_SE_BLESSING = "Audio/SE/SE_Blessing";

    public const string AUDIO_SE_BROKEN = "Audio/SE/SE_Broken";

    public const string AUDIO_SE_BUTTON = "Audio/SE/SE_Button";

    public const string AUDIO_SE_CURSE = "Audio/SE/SE_Curse";

    public const string AUDIO_SE_DIE = "Audio/SE/SE_Die";

    /// <summary>
    /// Unlike its neighbours, this file name has extra underscores, so the string must be kept
    /// exactly as the asset is named.
    /// </summary>
    public const string AUDIO_SE_DIE_LAST_BOSS = "Audio/SE/SE_Die_Last_Boss";

    public const string AUDIO_SE_DOWN_STAIRS = "Audio/SE/SE_DownStairs";

    public const string AUDIO_SE_GAME_OVER_COUNT = "Audio/SE/SE_GameOverCount";

    public const string AUDIO_SE_GET_ARTIFACT = "Audio/SE/SE_GetArtifact";

    public const string AUDIO_SE_GET_COIN = "Audio/SE/SE_GetCoin";

    public const string AUDIO_SE_GET_ITEM = "Audio/SE/SE_GetItem";

    public const string AUDIO_SE_GUARD = "Audio/SE/SE_Guard";

    public const string AUDIO_SE_LV_UP = "Audio/SE/SE_LvUp";

    public const string AUDIO_SE_OPEN_TREASURE_BOX = "Audio/SE/SE_OpenTreasureBox";

    public const string AUDIO_SE_OPEN_WINDOW = "Audio/SE/SE_OpenWIndow";

    public const string AUDIO_SE_SWITCH = "Audio/SE/SE_Switch";

    public const string AUDIO_SE_TRAP = "Audio/SE/SE_Trap";

    public const string AUDIO_SE_TRAP_CALL_MONSTER = "Audio/SE/SE_TrapCallMonster";

    public const string AUDIO_SE_TRAP_ROCKFALL = "Audio/SE/SE_TrapRockfall";

    /// <summary>
    /// Font paths are built from ResourcesDirectoryPath.FONT and resolve to "Font/&lt;name&gt;",
    /// here "Font/DotFont".
    /// </summary>
    public const string FONT_DOT_FONT = ResourcesDirectoryPath.FONT + "/" + "DotFont";

    public const string FONT_EN_FONT2 = ResourcesDirectoryPath.FONT + "/" + "EN_Font2"; // Font

    /// <summary>
    /// Sits at the Resources root with no folder prefix.
    /// </summary>
    public const string TEXT_BILLING_MODE = "BillingMode"; // Json

    /// <summary>
    /// Button textures fold to "Texture/Processing/&lt;screen&gt;/&lt;name&gt;"; this one is
    /// "Texture/Processing/Charging/ChargingButtonPush".
    /// </summary>
    public const string TEXTURE_CHARGING_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_CHARGING + "/" + "ChargingButtonPush";

    /// <summary>
    /// The only texture taken from the Common processing folder.
    /// </summary>
    public const string TEXTURE_CLEAR = ResourcesDirectoryPath.TEXTURE_PROCESSING_COMMON + "/" + "Clear";

    public const string TEXTURE_CONTINE_AD_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_DUNGEON + "/" + "ContineAdButtonPush";

    public const string TEXTURE_CONTINE_COIN_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_DUNGEON + "/" + "ContineCoinButtonPush";

    public const string TEXTURE_DUNGEON_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_DUNGEON + "/" + "DungeonButtonPush";

    public const string TEXTURE_DUNGEON_MENU_BUTTON = ResourcesDirectoryPath.TEXTURE_PROCESSING_DUNGEON + "/" + "DungeonMenuButton";

    public const string TEXTURE_DUNGEON_MENU_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_DUNGEON + "/" + "DungeonMenuButtonPush";

    public const string TEXTURE_JOB_SELECT_BOTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_JOB_SELECT + "/" + "JobSelectBottonPush";

    /// <summary>
    /// The constant name does not say so, but this texture is under the Dungeon folder, like the
    /// continue and menu buttons above.
    /// </summary>
    public const string TEXTURE_ONE_BIT_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_DUNGEON + "/" + "OneBitButtonPush";

    /// <summary>
    /// This and the TO_BOOK, TO_CHARGING and WHITE button textures resolve under
    /// "Texture/Processing/Title/".
    /// </summary>
    public const string TEXTURE_RANKING_BOTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_TITLE + "/" + "RankingBottonPush";

    public const string TEXTURE_THREE_BIT_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_DUNGEON + "/" + "ThreeBitButtonPush";

    public const string TEXTURE_TO_BOOK_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_TITLE + "/" + "ToBookButtonPush";

    public const string TEXTURE_TO_CHARGING_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_TITLE + "/" + "ToChargingButtonPush";

    public const string TEXTURE_WHITE_BUTTON_PUSH = ResourcesDirectoryPath.TEXTURE_PROCESSING_TITLE + "/" + "WhiteButtonPush";

    /// <summary>
    /// Icon paths are literals that match ResourcesDirectoryPath.ICONS only by text, folding to
    /// "Icons/money" rather than being built from it.
    /// </summary>
    public const string TEXTUREMONEY = "Icons/money";

    public const string TEXTUREGOLD = "Icons/gold";

    public const string TEXTUREBOOSTER = "Icons/booster";

    /// <summary>
    /// Numbered textures are literal paths under Texture, not built from
    /// ResourcesDirectoryPath.TEXTURE.
    /// </summary>
    public const string TEXTURETEXTURE_001 = "Texture/texture_001";

    public const string TEXTURETEXTURE_002 = "Texture/texture_002";

    public const string TEXTURETEXTURE_003 = "Texture/texture_003";

    /// <summary>
    /// From here on the names have no folder, so each must sit directly under a Resources folder.
    /// </summary>
    public const string TEXTURENOTIFICATIONS = "notifications";

    public const string TEXTUREGALLERY = "gallery";

    public const string TEXTURESHARING = "sharing";

    public const string TEXTUREOTHER = "other";

    public const string TEXTUREGOOGLEPLAY = "googleplay";

    public const string TEXTUREMARKET = "market";

    public const string TEXTUREANDROID = "android";

    /// <summary>
    /// The small and light logo variants are separate names; both are root-level like the entries
    /// above.
    /// </summary>
    public const string TEXTURESA_LOGO_SMALL = "sa_logo_small";

    public const string TEXTURESA_LOGO_SMALL_LIGHT = "sa_logo_small_light";
}
