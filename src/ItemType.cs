/// <summary>
/// Enumerates item categories, with None at zero as the default value.
/// </summary>
public enum ItemType
{
    None = 0,
    Weapon = 1,
    Scroll = 2,
    Drug = 3
}
