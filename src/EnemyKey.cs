/// <summary>
/// String keys for each enemy type. Each value is the PascalCase form of its constant's name, and
/// DefineValue.SET_ENEMY_KEY holds the same string as SKELETON.
/// </summary>
public static class EnemyKey
{
  public const string BAT = "Bat";
  public const string BORUDOFU = "Borudofu";
  /// <summary>
  /// The five dragon keys differ only by their numeric suffix, 10 through 50.
  /// </summary>
  public const string DRAGON10 = "Dragon10";
  public const string DRAGON20 = "Dragon20";
  public const string DRAGON30 = "Dragon30";
  public const string DRAGON40 = "Dragon40";
  public const string DRAGON50 = "Dragon50";
  public const string DRAMOS = "Dramos";
  public const string FUNGUS = "Fungus";
  public const string GHOST = "Ghost";
  public const string GOLEM = "Golem";
  public const string KOBOLD = "Kobold";
  public const string LICH = "Lich";
  public const string MINOTAUR = "Minotaur";
  public const string OGRE = "Ogre";
  public const string SKELETON = "Skeleton";
  public const string SLIME = "Slime";
  public const string VAMPIRE = "Vampire";
  public const string VIPER = "Viper";
  public const string WIZARD = "Wizard";
  public const string ZOMBIE = "Zombie";
}
