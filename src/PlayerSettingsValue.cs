/// <summary>
/// Holds the product name and bundle version as compile-time string constants.
/// </summary>
public static class PlayerSettingsValue {
    public const string PRODUCT_NAME = "1-Bit Rogue";
    public const string BUNDLE_VERSION = "1.0";
}
