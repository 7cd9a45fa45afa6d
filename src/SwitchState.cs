/*
 * Serializable per-switch data: a map position, whether the switch is pressed, and whether it
 * exists.
 */
using UnityEngine;
using System;

[Serializable]
//ひとつのスイッチの情報
public struct SwitchState
{
    public MapPosition Position;      //座標
    public bool IsPressed;            //オンになっているか
    public bool Exists;               //存在するか
}
