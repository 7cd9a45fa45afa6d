/// <summary>
/// Language type.
/// </summary>

/// <summary>
/// 本アセットで利用可能な言語.
/// </summary>
public enum LanguageType
{
    ///英語
    English,
    ///日本語
    Japanese
}
