namespace AnimationOrTween
{
	/// <summary>
	/// 方向
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// Toggle is zero between the two signed directions, so negating Forward gives Reverse.
		/// </summary>
		Reverse = -1,
		Toggle  = 0,
		Forward = 1,
	}
}
