/// <summary>
/// String names for Unity sorting layers; because they are plain strings, a misspelled name here is
/// not caught at compile time.
/// </summary>
public static class SortingLayerName {
    public const string DEFAULT = "Default";
    public const string FLOOR = "Floor";
    public const string ENEMY = "Enemy";
    public const string ITEM = "Item";
    public const string EFFECT = "Effect";
    public const string TRAP = "Trap";
    public const string STAIRS = "Stairs";
    public const string WALL = "Wall";
    public const string FRONT_WALL = "FrontWall";
    public const string PLAYER = "Player";
}
