/// <summary>
/// 罠効果タイプ
/// </summary>
public enum TrapEffectType
{
	/// <summary>
	/// Explicit numbers keep parsed or stored values stable if members are reordered.
	/// </summary>
	Damage = 0,      // ダメージ
	CallMonster = 1, // モンスター呼び
}
