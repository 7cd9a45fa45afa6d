/*
 * Game-wide constants held in static classes and enums: asset directory and spreadsheet paths,
 * integer map cell codes, audio names with a matching length for each, preset values stored as
 * strings, string keys for equipment, drugs and events, drug data field positions, and enums for
 * enemy movement, direction, action, attack and book type. None of it holds runtime state.
 */
using System;
using UnityEngine;

public static class DirectoryPath
{
    /// <summary>
    /// Paths are relative to the project's Assets folder and end with a slash, except
    /// TEMPLATE_SCRIPT_DIRECTORY_PATH, so joining a file name to that one needs a separator that
    /// the others already carry.
    /// </summary>
    public const string TOP_RESOURCES = "Assets/Resources/";
    public const string TOP_RESOURCES_MAYBE_BUILD = "Assets/Resources_MaybeBuild/";
    /// <summary>
    /// DATA sits inside TOP_RESOURCES_MAYBE_BUILD, and AUTO_CREATING_CONSTANTS sits inside
    /// CONSTANTS. The strings are written out in full, so moving a parent folder means editing each
    /// dependent constant as well.
    /// </summary>
    public const string DATA = "Assets/Resources_MaybeBuild/Data/";
    public const string TEMPLATE_SCRIPT_DIRECTORY_PATH = "Assets/Scripts/Templates";
    public const string CONSTANTS = "Assets/Scripts/Constants/";
    public const string AUTO_CREATING_CONSTANTS = "Assets/Scripts/Constants/AutoCreating/";
}

public static class FilePath
{
    /// <summary>
    /// Equals DATA followed by the spreadsheet name and Extension.EXCEL, but it is spelled out
    /// rather than built by concatenation, so the three must be kept in step by hand.
    /// </summary>
    public const string ONE_BIT_ROUGUE_DATA = "Assets/Resources_MaybeBuild/Data/OneBitRogueData.xls";
}

public static class MapCellStaticType
{
    /// <summary>
    /// Plain int codes 0 to 6 with no gaps, not an enum, so cell types can be stored and compared
    /// as ordinary integers.
    /// </summary>
    public const int NONE = 0;
    public const int STEP = 1;
    public const int STEP_NO_ROUTE = 2;
    public const int WALL = 3;
    public const int WALL_NO_ROUTE = 4;
    public const int OUT = 5;
    public const int PASSIVE_OUT = 6;
}

public static class AudioLength
{
    /// <summary>
    /// Each length pairs with the AudioName constant of the same name, so adding or renaming a clip
    /// means updating both classes.
    /// </summary>
    public const float BGM_01_TITLE = 19.2f;
    public const float BGM_02_DUNGEON = 19.2f;
    public const float BGM_03_DRAGON = 14.76923f;
    public const float BGM_04_LAST_BOSS = 14.76923f;
    public const float BGM_05_RESULT = 4.5f;
    public const float BGM_06_GAME_CLEAR = 9.6f;
    public const float SE_ATTACK = 0.2250113f;
    public const float SE_BLESSING = 0.7660091f;
    public const float SE_BROKEN = 0.2480045f;
    public const float SE_BUTTON = 0.0570068f;
    public const float SE_CURSE = 0.7639909f;
    public const float SE_DIE = 1.050998f;
    public const float SE_DIE_LAST_BOSS = 3.016009f;
    public const float SE_DOWN_STAIRS = 0.7870068f;
    public const float SE_GAME_OVER_COUNT = 0.2039909f;
    public const float SE_GET_ARTIFACT = 0.8119954f;
    public const float SE_GET_COIN = 0.39f;
    public const float SE_GET_ITEM = 0.2429932f;
    public const float SE_GUARD = 0.3080045f;
    public const float SE_LV_UP = 0.5780045f;
    public const float SE_OPEN_TREASURE_BOX = 0.2209977f;
    public const float SE_OPEN_WINDOW = 0.1080045f;
    public const float SE_SWITCH = 0.1209977f;
    public const float SE_TRAP = 0.5760091f;
    public const float SE_TRAP_CALL_MONSTER = 0.2439909f;
    public const float SE_TRAP_ROCKFALL = 0.3890023f;
}

public static class AudioName
{
    /// <summary>
    /// The string values don't follow one pattern from the constant names. For example,
    /// SE_DIE_LAST_BOSS keeps underscores while SE_DOWN_STAIRS becomes SE_DownStairs, so each value
    /// must be copied exactly and not derived.
    /// </summary>
    public const string BGM_01_TITLE = "BGM_01_Title";
    public const string BGM_02_DUNGEON = "BGM_02_Dungeon";
    public const string BGM_03_DRAGON = "BGM_03_Dragon";
    public const string BGM_04_LAST_BOSS = "BGM_04_LastBoss";
    public const string BGM_05_RESULT = "BGM_05_Result";
    public const string BGM_06_GAME_CLEAR = "BGM_06_GameClear";
    public const string SE_ATTACK = "SE_Attack";
    public const string SE_BLESSING = "SE_Blessing";
    public const string SE_BROKEN = "SE_Broken";
    public const string SE_BUTTON = "SE_Button";
    public const string SE_CURSE = "SE_Curse";
    public const string SE_DIE = "SE_Die";
    public const string SE_DIE_LAST_BOSS = "SE_Die_Last_Boss";
    public const string SE_DOWN_STAIRS = "SE_DownStairs";
    public const string SE_GAME_OVER_COUNT = "SE_GameOverCount";
    public const string SE_GET_ARTIFACT = "SE_GetArtifact";
    public const string SE_GET_COIN = "SE_GetCoin";
    public const string SE_GET_ITEM = "SE_GetItem";
    public const string SE_GUARD = "SE_Guard";
    public const string SE_LV_UP = "SE_LvUp";
    public const string SE_OPEN_TREASURE_BOX = "SE_OpenTreasureBox";
    public const string SE_OPEN_WINDOW = "SE_OpenWIndow";
    public const string SE_SWITCH = "SE_Switch";
    public const string SE_TRAP = "SE_Trap";
    public const string SE_TRAP_CALL_MONSTER = "SE_TrapCallMonster";
    public const string SE_TRAP_ROCKFALL = "SE_TrapRockfall";
}

public static class DefineValue
{
    /// <summary>
    /// Every preset is a string, numbers included, so a reader has to parse values such as "99999"
    /// itself. SET_ENEMY_KEY and SET_EQUIPMENT_KEY hold the same strings as EnemyKey.SKELETON and
    /// EquipmentKey.MAMONO_SLAYER.
    /// </summary>
    public const string SET_BUSTENEMY_NUM = "99";
    public const string FAST_DOWN = "10";
    public const string SET_PLAYER_ATK = "999";
    public const string SET_DEVIL_STATURE = "RunawayCurse";
    public const string SET_GODDESS_STATUE = "LifeBlessing";
    public const string SET_HERARCHY = "10";
    public const string SET_HAVE_COIN = "99999";
    public const string SET_TRAP_TYPE = "CallMonster";
    public const string SET_TRAP_NUM = "5";
    public const string SET_ENEMY_KEY = "Skeleton";
    public const string SET_TREASURE_TYPE = "Weapon";
    public const string SET_DUNGEON_COIN = "999";
    public const string SET_EQUIPMENT_KEY = "MamonoSlayer";
}

/// <summary>
/// Members take implicit values 0 to 5 in declaration order, so inserting one mid-list renumbers
/// every member after it. The same holds for the enums that follow.
/// </summary>
public enum EnemyMoveType
{
    Loitering, // うろうろ
    Tracking, // 追跡
    Random, // ランダム
    RandomTracking, // たまに追尾するランダムな動き
    RandomStraight, //直線的なランダムな動き
    Ghost, // オバQ
}

public enum DirectionType{
    Top,
    Bottom,
    Left,
    Right
}

public enum ActionType{
    Wait,
    Move,
    Attack
}

public enum AttackType
{
    Direct,  // 直接攻撃
    ThrowStraight,  // 直線に飛ばす攻撃
}

public enum BookType
{
    Story,
    Artifact,
    Equipment,
    Enemy,
}

public static class EquipmentKey
{
    /// <summary>
    /// Each value is the PascalCase form of its constant's name, spelling included.
    /// </summary>
    public const string AMENOHABAKIRI = "Amenohabakiri";
    public const string DAGGER = "Dagger";
    public const string EARTHQUAKE = "Earthquake";
    public const string FIRE_BALL = "FireBall";
    public const string FIRE_BREATH = "FireBreath";
    public const string GALLATIN = "Gallatin";
    public const string GRADIUS = "Gradius";
    public const string HAND_AX = "HandAx";
    public const string HULBERT = "Hulbert";
    public const string ICE_NEEDLE = "IceNeedle";
    public const string ICE_STORM = "IceStorm";
    public const string JAVELIN = "Javelin";
    public const string LANCE = "Lance";
    public const string LIGHTNING_BOLOT = "LightningBolot";
    public const string LONG_SWORD = "LongSword";
    public const string MACE = "Mace";
    public const string MAMONO_SLAYER = "MamonoSlayer";
    public const string METEOR_STRIKE = "MeteorStrike";
    public const string MORNING_STAR = "MorningStar";
    public const string RAPIER = "Rapier";
    public const string SHOT_SWORD = "ShotSword";
    public const string SWORD_BREAKER = "SwordBreaker";
    public const string THUNDER = "Thunder";
    public const string WOODEN_STICK = "WoodenStick";
}

public static class DrugKey
{
    public const string DRUG1 = "Drug1";
    public const string DRUG2 = "Drug2";
    public const string DRUG3 = "Drug3";
    public const string DRUG4 = "Drug4";
}

public static class EventKey
{
    public const string AND = "And";
    public const string ASKED_KING = "AskedKing";
    public const string HOW_TO_PLAY1 = "HowToPlay1";
    public const string HOW_TO_PLAY2 = "HowToPlay2";
    public const string HOW_TO_PLAY3 = "HowToPlay3";
    public const string HOW_TO_PLAY4 = "HowToPlay4";
    public const string HOW_TO_PLAY5 = "HowToPlay5";
    public const string MAD_KING = "MadKing";
    public const string WIN = "Win";
}

public static class DrugDataKeyNo
{
    /// <summary>
    /// Follows the other DataKeyNo classes: the key at 0, then the JP and EN names, floor,
    /// quantity, and sale at 5.
    /// </summary>
    public const int KEY = 0;
    public const int NAME_JP = 1;
    public const int NAME_EN = 2;
    public const int FLOOR = 3;
    public const int QUANTITY = 4;
    public const int SALE = 5;
}
