/// <summary>
/// String keys for statue effects; each constant equals the name of a StatueEffectType member,
/// spelling included, so calling ToString() on an effect yields its matching key.
/// </summary>
public static class StatueKey
{
    public const string FIGHT_BLESSING = "FightBlessing";
    public const string WARNING_BLESSING = "WarningBlessing";
    public const string LIFE_BLESSING = "LifeBlessing";
    public const string PATENCE_BLESSING = "PatenceBlessing";
    public const string BERSERKER_CURSE = "BerserkerCurse";
    public const string RUNAWAY_CURSE = "RunawayCurse";
    public const string SUCKING_BLOOD_CURSE = "SuckingBloodCurse";
}   
