/// <summary>
/// Seven statue effects with explicit values 0 to 6: blessings take 0–3, curses take 4–6.
/// </summary>
public enum StatueEffectType
{
    FightBlessing = 0,
    WarningBlessing = 1,
    LifeBlessing = 2,
    PatenceBlessing = 3,
    BerserkerCurse = 4,
    RunawayCurse = 5,
    SuckingBloodCurse = 6
}
