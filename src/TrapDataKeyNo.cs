/// <summary>
/// 罠data key No.
/// </summary>
public static class TrapDataKeyNo
{
	/// <summary>
	/// Column indexes into one trap data row, so a row needs at least seven fields.
	/// </summary>
	public const int KEY = 0;         // キー
	public const int NAME_JP = 1;     // 名称(JP)
	public const int NAME_EN = 2;     // 名称(EN)
	public const int EFFECT_TYPE = 3; // 効果タイプ
	public const int EFFECT_VALUE = 4;// 効果値
	public const int POP_HIERARCHY = 5;// POP階層
	public const int POP_RATE = 6;    // POP率
}
