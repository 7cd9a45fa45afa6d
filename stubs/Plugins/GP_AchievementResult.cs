// Stand-in for the Android Native plug-in's GP_AchievementResult: the outcome of an achievement update.
public class GP_AchievementResult
{
	public bool IsSucceeded { get; private set; }

	public GP_AchievementResult(bool isSucceeded) { IsSucceeded = isSucceeded; }
}
