/*
 * Values mirror Direction's signs: -1 disables after reverse, 1 after forward, 0 never.
 */
namespace AnimationOrTween
{
	/// <summary>
	/// 無効化条件
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable        = 0,
		DisableAfterForward = 1,
	}
}
