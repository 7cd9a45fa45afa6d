// Stand-in for the Android Native plug-in's GooglePlayConnectionResult: the outcome of a sign-in.
public class GooglePlayConnectionResult
{
	public bool IsSuccess { get; private set; }

	public GooglePlayConnectionResult(bool isSuccess) { IsSuccess = isSuccess; }
}
