/*
 * Serializable per-staircase data: a map position plus a flag that stays set once the staircase is
 * revealed.
 */
using UnityEngine;
using System;

[Serializable]
//ひとつの階段の状態
public struct StairsState
{
    public MapPosition Position;      //座標
    public bool CanSee;               //現在マップに表示されているか。一度マップに表示されたら永続で残る。
}
