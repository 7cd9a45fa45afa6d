/*
 * Reads per-job values from the job sheet and combines them with the player's saved level and,
 * inside the dungeon, with run bonuses. Attack grows by one per level above 1, then takes dragon
 * and statue effects; the level-up cost is the release fee, the step fee or zero.
 */
using UnityEngine;

/// <summary>
/// 職業のデータ
/// </summary>
public class JobData : SingletonExcelData<JobData> {
    /// <summary>
    /// 忍者が装備に上乗せする耐久度
    /// </summary>
    public const int NINJA_DCY = 3;

    /// <summary>
    /// 装備タイプの列で武器も巻物も装備できることを表す値
    /// </summary>
    private const string ALL_EQUIPMENT_TYPE = "All";

    /// <summary>
    /// 指定した職業の最大HPを取得する
    /// </summary>
    public int GetHP(string key) {
        return int.Parse(GetItemData(key).DataList[JobDataKeyNo.HP]);
    }

    /// <summary>
    /// 指定した職業の攻撃力を取得する（レベル1ごとに+1、ダンジョン内ならドラゴンと石像の効果も含む）
    /// </summary>
    public int GetAtk(string key, bool isInDungeon = false) {
        // Level 0 counts as 1, so a base of 5 at level 3 gives 5 + 3 - 1 = 7.
        int atk = int.Parse(GetItemData(key).DataList[JobDataKeyNo.ATK]) + Mathf.Max(SingletonJsonData<UserData>.Entity.GetLv(key), 1) - 1;
        if (!isInDungeon) { return atk; }

        atk += DungeonData.DragonAtk;
        if (DungeonData.IsEnabledStatueEffect(StatueEffectType.FightBlessing)) { atk += 3; }
        // Doubling comes after the additions, so it doubles the dragon and blessing bonuses too: 7
        // + 1 + 3 = 11 becomes 22.
        if (DungeonData.IsEnabledStatueEffect(StatueEffectType.BerserkerCurse)) { atk *= 2; }
        return atk;
    }

    /// <summary>
    /// 指定した職業の解説を現在の言語で取得する
    /// </summary>
    public string GetInfo(string key) {
        return GetItemData(key).DataList[GetLanguageNo(JobDataKeyNo.INFO_JP)];
    }

    /// <summary>
    /// 指定した職業の次のレベルに必要なコインを取得する（未開放なら開放料金、最大レベルなら0）
    /// </summary>
    public int GetLvUpCost(string key) {
        var data = GetItemData(key).DataList;
        int lv = SingletonJsonData<UserData>.Entity.GetLv(key);
        if (lv <= 0) { return int.Parse(data[JobDataKeyNo.RELEASE_COIN]); }
        // A level at or past the sheet's MAX_LV costs 0.
        if (lv >= int.Parse(data[JobDataKeyNo.MAX_LV])) { return 0; }
        return int.Parse(data[JobDataKeyNo.LV_UP_COIN]);
    }

    /// <summary>
    /// 指定した職業がそのタイプの装備をできるか
    /// </summary>
    public bool CanEquip(string key, ItemType itemType) {
        string equipmentType = GetItemData(key).DataList[JobDataKeyNo.EQUIPMENT_TYPE];
        // Matches either "All" or the ItemType name as text.
        return equipmentType == ALL_EQUIPMENT_TYPE || equipmentType == itemType.ToString();
    }
}
