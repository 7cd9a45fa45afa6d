/*
 * Holds one dungeon run's state as a serializable struct: floor, HP, coins, kill count, equipped
 * item and its durability, and the floors where dragons were slain. The dragon list drives derived
 * bonuses that alternate between durability and attack, and ChangeEquipment and DeadDragon both
 * fold those bonuses into EquipmentDcy. Being a struct, changes made through a copy do not reach
 * the stored value.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// ダンジョンのプレイデータ（中断データとして保存される）
/// </summary>
[Serializable]
public struct DungeonDataStruct
{
    public bool IsContinued;                    // コンティニューしたか
    public bool IsDeadPlayer;                   // プレイヤーが死んだか
    public int CurrentHerarchy;                 // 現在の階層
    public int PlayerHP;                        // プレイヤーのHP
    public int BustEnemyNum;                    // 倒した敵の数
    public int HaveCoin;                        // 持っている金貨
    public string EquipmentKey;                 // 装備のキー
    public int EquipmentDcy;                    // 装備の耐久度（職業とドラゴンの分を含む）
    public string EnemyNameOfBustPlayer;        // プレイヤーを倒した敵の名前
    public List<int> DeadDragonHerarchyList;    // ドラゴンを倒した階層のリスト

    // コンティニューに必要な金貨（階層 × 10）
    public int ContinueCoin { get { return CurrentHerarchy * 10; } }

    // 倒したドラゴンの数
    public int DeadDragonNum { get { return DeadDragonHerarchyList == null ? 0 : DeadDragonHerarchyList.Count; } }

    // ドラゴンを倒した報酬は耐久度と攻撃力を交互に上げる（1体目が耐久度）
    public int DragonAtk { get { return DeadDragonNum / 2; } }
    /// <summary>
    /// With 3 dragons slain, DragonAtk is 3 / 2 = 1 and DragonDcy is 4 / 2 = 2; the first kill
    /// raises durability and the second raises attack.
    /// </summary>
    public int DragonDcy { get { return (DeadDragonNum + 1) / 2; } }

    /// <summary>
    /// 装備を変更する（耐久度は装備の値に職業とドラゴンの分を加える）
    /// </summary>
    public void ChangeEquipment(string key)
    {
        EquipmentKey = key;
        if (string.IsNullOrEmpty(key))
        {
            EquipmentDcy = 0;
            return;
        }

        // Durability is the table value plus the dragon bonus, plus NINJA_DCY for the ninja job;
        // an empty key has already returned with 0.
        EquipmentDcy = int.Parse(SingletonExcelData<EquipmentData>.Entity.GetItemData(key).DataList[EquipmentDataKeyNo.DCY]) + DragonDcy;
        if (SingletonJsonData<UserData>.Entity.CurrentJobKey == JobKey.NINJA)
        {
            EquipmentDcy += JobData.NINJA_DCY;
        }
    }

    /// <summary>
    /// 現在の階層のドラゴンを倒した
    /// </summary>
    public void DeadDragon()
    {
        if (DeadDragonHerarchyList == null) { DeadDragonHerarchyList = new List<int>(); }

        // 耐久度が上がる報酬の時は装備中の耐久度も上げる
        if (DeadDragonNum % 2 == 0 && !string.IsNullOrEmpty(EquipmentKey))
        {
            // The count is read before Add, so an even count means this kill raises DragonDcy by
            // one, and the equipped durability gets the same +1 to match.
            ++EquipmentDcy;
        }
        DeadDragonHerarchyList.Add(CurrentHerarchy);
    }

    /// <summary>
    /// 現在の階層のドラゴンが倒されているか
    /// </summary>
    public bool IsDeadDragon()
    {
        // Checked by floor number, so a dragon floor entered again after its kill reports the
        // dragon as slain.
        return DeadDragonHerarchyList != null && DeadDragonHerarchyList.Contains(CurrentHerarchy);
    }
}
