// ジョブキー
public static class JobKey
{
    /// <summary>
    /// Job key strings; SwordMan is written as one word, unlike the constant's SWORD_MAN.
    /// </summary>
    public const string NINJA = "Ninja";
    public const string WITCH = "Witch";
    public const string RANGER = "Ranger";
    public const string CLERIC = "Cleric";
    public const string SWORD_MAN = "SwordMan";
}
