// Stand-in for the Android Native plug-in's GP_LeaderboardResult: the outcome of a score submission.
public class GP_LeaderboardResult
{
	public bool IsSucceeded { get; private set; }

	public GP_LeaderboardResult(bool isSucceeded) { IsSucceeded = isSucceeded; }
}
