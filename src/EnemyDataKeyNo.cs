/*
 * Fixed positions of the enemy data fields, from the key at 0 to the attack range at 9.
 */
using UnityEngine;

public static class EnemyDataKeyNo
{
  public const int KEY = 0;
  public const int NAME_JP = 1;
  public const int NAME_EN = 2;
  public const int FLOOR = 3;
  public const int HP = 4;
  public const int ATK = 5;
  public const int COIN = 6;
  public const int MOVE_TYPE = 7;
  public const int ATTACK_TYPE = 8;
  public const int ATTACK_RANGE = 9;
}
