/*
 * Fixed positions of the equipment data fields, from the key at 0 to the sale value at 7.
 */
using UnityEngine;

public static class EquipmentDataKeyNo
{
  public const int KEY = 0;
  public const int TYPE = 1;
  public const int NAME_JP = 2;
  public const int NAME_EN = 3;
  public const int FLOOR = 4;
  public const int ATK = 5;
  public const int DCY = 6;
  public const int SALE = 7;
}
