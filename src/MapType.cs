/// <summary>
/// Enumerates map types; values are implicit, Sand at 0 through Borudofu at 4.
/// </summary>
public enum MapType
{
    Sand,
    Stone,
    Wood,
    Dragon,
    Borudofu
}
