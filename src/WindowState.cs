/// <summary>
/// ウィンドウ表示状態
/// </summary>
public enum WindowState
{
	/// <summary>
	/// Numbers do not follow the opening order, so a check like state &gt;= Open also matches
	/// Opening.
	/// </summary>
	Close = 0,
	Closing = 1,
	Open = 2,
	Opening = 3,
}
