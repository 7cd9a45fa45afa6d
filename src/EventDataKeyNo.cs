/*
 * Positions of the event data fields: the key, then titles and texts in JP and EN pairs.
 */
using UnityEngine;

public static class EventDataKeyNo
{
  public const int KEY = 0;
  public const int TITLE_JP = 1;
  public const int TITLE_EN = 2;
  public const int TEXT_JP = 3;
  public const int TEXT_EN = 4;

}
