/*
 * Prepares dungeon data for a new run or a continue. A new run zeroes progress, coins, equipment
 * and dragon records and starts at hierarchy 1. Either way the player is revived with the current
 * job's HP, plus one per defeated enemy unless the job key is Ninja.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DungeonDataReseter
{
    public static DungeonDataStruct Reset(DungeonDataStruct dataStruct, bool isContinue)
    {
        dataStruct.IsContinued = isContinue;

        // 続けるじゃないとき
        if (!isContinue)
        {
            dataStruct.BustEnemyNum = 0;
            dataStruct.HaveCoin = 0;
            dataStruct.CurrentHerarchy = 1;
            dataStruct.EquipmentKey = string.Empty;
            dataStruct.EquipmentDcy = 0;
            dataStruct.DeadDragonHerarchyList = new List<int>();
        }

        // プレイヤーの状態をリセット
        dataStruct.IsDeadPlayer = false;
        // Base HP comes from the job table. For example, base 10 with 4 kept defeated enemies on a
        // continue gives 14; a new run has already zeroed the count, so HP stays at the base.
        dataStruct.PlayerHP = SingletonExcelData<JobData>.Entity.GetHP(SingletonJsonData<UserData>.Entity.CurrentJobKey);

        // 忍者以外
        if (SingletonJsonData<UserData>.Entity.CurrentJobKey != "Ninja")
        {
            // 討伐した敵数ヒットポイントを追加する
            dataStruct.PlayerHP += dataStruct.BustEnemyNum;
        }

        return dataStruct;
    }
}
