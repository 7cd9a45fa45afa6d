/// <summary>
/// 文字キー
/// </summary>
public static class TextKey
{
	/// <summary>
	/// Each constant holds its exact string key; C# copies const values into every caller at
	/// compile time, so changing a value needs those callers rebuilt.
	/// </summary>
	public const string AD = "Ad";
	public const string ARTIFACT = "Artifact";
	/// <summary>
	/// The numbered artifact keys step by ten from 0 to 40, each a separate string rather than a
	/// shared prefix.
	/// </summary>
	public const string ARTIFACT0 = "Artifact0";
	public const string ARTIFACT10 = "Artifact10";
	public const string ARTIFACT20 = "Artifact20";
	public const string ARTIFACT30 = "Artifact30";
	public const string ARTIFACT40 = "Artifact40";
	public const string BLESSING_OR_CURSE = "BlessingOrCurse";
	public const string BROKEN_SCROLL = "BrokenScroll";
	public const string BROKEN_WEAPON = "BrokenWeapon";
	/// <summary>
	/// Distinct from UP_MAX_HP; string comparison treats the two as different keys.
	/// </summary>
	public const string BUT_NOT_UP_MAX_HP = "ButNotUpMaxHP";
	public const string CAN_NOT_EQUIP_SCROLL = "CanNotEquipScroll";
	public const string CAN_NOT_EQUIP_WEAPON = "CanNotEquipWeapon";
	public const string CHANGE_COLOR = "ChangeColor";
	public const string CHANGE_COLOR_INFO = "ChangeColorInfo";
	public const string CHARGIN_INFO = "CharginInfo";
	public const string CHECK_GIVE_UP = "CheckGiveUp";
	public const string COIN = "Coin";
	public const string CONNECTING = "Connecting";
	public const string CONTINUE = "Continue";
	public const string CONVERT_EQUIPMENT = "ConvertEquipment";
	public const string CURSE_DISABLE_DRUG = "CurseDisableDrug";
	public const string CURSE_HP = "CurseHP";
	public const string DEFEATED_ENEMY = "DefeatedEnemy";
	public const string DEVIL_STATUE = "DevilStatue";
	public const string DOWN_STAIRS = "DownStairs";
	public const string DRAMOS_SKILL = "DramosSkill";
	public const string DRINK_DOUBLE_DRUG = "DrinkDoubleDrug";
	public const string DRINK_DRUG = "DrinkDrug";
	public const string EQUIPMENT_SCROLL = "EquipmentScroll";
	public const string EQUIPMENT_WEAPON = "EquipmentWeapon";
	public const string EXPIRE_BLESSING = "ExpireBlessing";
	public const string EXPIRE_CURSE = "ExpireCurse";
	public const string GAME_CLEAR_RESULT = "GameClearResult";
	public const string GAME_OVER_RESULT = "GameOverResult";
	public const string GET_ARTIFACT = "GetArtifact";
	public const string GIVE_UP = "GiveUp";
	public const string GIVE_UP_RESULT = "GiveUpResult";
	public const string GODDESS_SENSING_TRAP = "GoddessSensingTrap";
	/// <summary>
	/// The value uses this spelling, GooddessStatue, and lookups must use the same spelling, while
	/// GODDESS_SENSING_TRAP above spells it differently.
	/// </summary>
	public const string GOODDESS_STATUE = "GooddessStatue";
	public const string GUARD = "Guard";
	public const string JOB_LV_MAX = "JobLvMax";
	public const string JOB_LV_RESET = "JobLvReset";
	public const string JOB_LV_UP = "JobLvUp";
	public const string JOB_RELEASE = "JobRelease";
	/// <summary>
	/// The keys run alphabetically by constant name, except this one and MELSAVEL_APP, which sit
	/// out of that order.
	/// </summary>
	public const string CALRAREL_APP = "CalrarelApp";
	public const string LICH_SKILL = "LichSkill";
	/// <summary>
	/// NO, OK and YES have all upper case values, unlike the mixed-case values of the other keys;
	/// .NET string equality is case-sensitive by default.
	/// </summary>
	public const string NO = "NO";
	/// <summary>
	/// The value is the word None, a non-empty string, so it is an ordinary key and not an empty
	/// value.
	/// </summary>
	public const string NONE = "None";
	public const string NOT_ENOUGH_COIN = "NotEnoughCoin";
	public const string OK = "OK";
	public const string OPERATE_CALL_TRAP = "OperateCallTrap";
	public const string OPERATE_DAMAGE_TRAP = "OperateDamageTrap";
	public const string OPERATE_TRAP = "OperateTrap";
	public const string PRESS_SWITCH = "PressSwitch";
	public const string PURCHASE_FAILURE = "PurchaseFailure";
	public const string PURCHASE_SUCCESS = "PurchaseSuccess";
	public const string REJECTED_BLESSING = "RejectedBlessing";
	public const string RESET = "Reset";
	public const string RESTORE_BUTTON = "RestoreButton";
	public const string RESTORE_FAILURE = "RestoreFailure";
	public const string RESTORE_SUCCESS = "RestoreSuccess";
	public const string RESTORING = "Restoring";
	public const string RETURN_COIN = "ReturnCoin";
	public const string SENSE_TRAP = "SenseTrap";
	public const string SHARE = "Share";
	public const string MELSAVEL_APP = "MelsavelApp";
	public const string THANKS_DOWNLOAD = "ThanksDownload";
	public const string THE_END = "TheEnd";
	public const string TREASURE_DRAG = "TreasureDrag";
	public const string TREASURE_SCROLL = "TreasureScroll";
	public const string TREASURE_WEAPON = "TreasureWeapon";
	public const string TREAT_BEER = "TreatBeer";
	public const string UNACHIEVED_RESULT = "UnachievedResult";
	public const string UP_MAX_HP = "UpMaxHP";
	/// <summary>
	/// The constant name has no underscore between HP and AND, but the value reads
	/// UpMaxHPAndStatus; only the value string is compared.
	/// </summary>
	public const string UP_MAX_HPAND_STATUS = "UpMaxHPAndStatus";
	public const string UP_STATUS = "UpStatus";
	public const string VAMPIRE_SKILL = "VampireSkill";
	public const string WARP = "Warp";
	public const string YES = "YES";
	/// <summary>
	/// No two constants share a value, so each key names one distinct entry.
	/// </summary>
	public const string ZOMBIE_SKILL = "ZombieSkill";
}
