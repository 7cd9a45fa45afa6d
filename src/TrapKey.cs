/// <summary>
/// 罠キー
/// </summary>
public static class TrapKey
{
	/// <summary>
	/// Three trap keys; values match each constant's PascalCase form exactly.
	/// </summary>
	public const string CALL_MONSTER = "CallMonster";
	public const string NEEDLE = "Needle";
	public const string ROCKFALL = "Rockfall";
}
