/*
 * DoNothing is zero, so it is this enum's default value.
 */
namespace AnimationOrTween
{
	/// <summary>
	/// 無効化時条件
	/// </summary>
	public enum EnableCondition
	{
		DoNothing           = 0,
		EnableThenPlay      = 1,
		IgnoreDisabledState = 2,
	}
}
