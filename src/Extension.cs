/// <summary>
/// File extension strings, each with its leading dot.
/// </summary>
public static class Extension
{
  public const string ASSET = ".asset";
  public const string EXCEL = ".xls";
  public const string SCRIPT = ".cs";
  public const string TEMPLATE_SCRIPT = ".txt";
}
