/*
 * Reads the current floor's row from the level sheet, keyed by floor number rather than column 0,
 * and returns counts and rates from it. It also picks enemy, trap and treasure keys for the floor:
 * enemies and items by a "first-last" floor range, chosen evenly, and traps by a lowest floor,
 * chosen by weight.
 */
using System.Collections.Generic;

/// <summary>
/// 階層ごとのデータ（行のキーは階層）
/// </summary>
public class LevelData : SingletonExcelData<LevelData> {
    // LevelDataKeyNo の後ろに続く列
    private const int GHOST_NUM = 8;  // ゴーストの出現数
    private const int LICH_NUM = 9;   // リッチの出現数
    private const int TRAP_NUM = 10;  // 罠の出現数

    /// <summary>
    /// キーのインデックスを戻す
    /// </summary>
    protected override int GetKeyNo() {
        return LevelDataKeyNo.HIERARCHY;
    }

    /// <summary>
    /// 現在の階層の指定した列の数を取得する
    /// </summary>
    public int GetCurrentNum(int column) {
        // The floor number becomes text to match the key cell; a floor with no row gives null and
        // the access throws.
        return int.Parse(GetItemData(DungeonData.CurrentHerarchy.ToString()).DataList[column]);
    }

    public int GetEnemyNum() { return GetCurrentNum(LevelDataKeyNo.ENEMY_NUM); }

    public int GetGhostNum() { return GetCurrentNum(GHOST_NUM); }

    public int GetLichNum() { return GetCurrentNum(LICH_NUM); }

    public int GetTrapNum() { return GetCurrentNum(TRAP_NUM); }

    public int GetTreasureNum() { return GetCurrentNum(LevelDataKeyNo.TREASURE_NUM); }

    /// <summary>
    /// 階段のスイッチを置くか（スイッチの出現率で決める）
    /// </summary>
    public bool ShouldSetSwitch() {
        // The cell is a percent, so 30 means a 30% chance.
        return ProbabilityCalclator.DetectFromPercent(GetCurrentNum(LevelDataKeyNo.SWITCH_POP_RATE));
    }

    /// <summary>
    /// 現在の階層に出る敵のキーをランダムに取得する
    /// </summary>
    public string GetEnemyKeyAtRandom() {
        // An empty key list makes GetAtRandom throw, so every floor needs at least one matching
        // row.
        return GetKeyListOnCurrentFloor(EnemyData.Entity.ItemList, EnemyDataKeyNo.FLOOR, null).GetAtRandom();
    }

    /// <summary>
    /// 現在の階層に出る罠のキーを出現階層と出現率で取得する
    /// </summary>
    public string GetTrapKeyAtRandom() {
        var rateDict = new Dictionary<string, int>();
        foreach (var item in TrapData.Entity.ItemList) {
            // Traps have only a lowest floor, so once they appear they stay in the pool on every
            // deeper floor.
            if (int.Parse(item.DataList[TrapDataKeyNo.POP_HIERARCHY]) <= DungeonData.CurrentHerarchy) {
                // Assigning by key means a repeated trap key keeps the last row's rate.
                rateDict[item.DataList[TrapDataKeyNo.KEY]] = int.Parse(item.DataList[TrapDataKeyNo.POP_RATE]);
            }
        }
        // With no eligible trap or all weights 0, the total is 0 and DetermineFromDict returns
        // null.
        return ProbabilityCalclator.DetermineFromDict(rateDict);
    }

    /// <summary>
    /// 現在の階層の宝箱に入るアイテム（武器・巻物・薬）のキーをランダムに取得する
    /// </summary>
    public string GetTreasureKeyAtRandom(ItemType itemType) {
        if (itemType == ItemType.Drug) {
            // Drug rows have no equipment type, so the type filter is switched off with null.
            return GetKeyListOnCurrentFloor(DrugData.Entity.ItemList, DrugDataKeyNo.FLOOR, null).GetAtRandom();
        }
        return GetKeyListOnCurrentFloor(EquipmentData.Entity.ItemList, EquipmentDataKeyNo.FLOOR, itemType.ToString()).GetAtRandom();
    }

    /// <summary>
    /// 階層の列（"最初の階層-最後の階層"）が現在の階層を含む行のキー（0列目）を集める（typeがあれば装備のタイプも合うもの）
    /// </summary>
    private static List<string> GetKeyListOnCurrentFloor(List<ExcelItemData> itemList, int floorNo, string type) {
        var keyList = new List<string>();
        foreach (var item in itemList) {
            // A cell like "3-7" covers floors 3 to 7 inclusive; a cell without '-' has no
            // floors[1] and throws.
            string[] floors = item.DataList[floorNo].Split('-');
            bool isOnFloor = int.Parse(floors[0]) <= DungeonData.CurrentHerarchy && DungeonData.CurrentHerarchy <= int.Parse(floors[1]);
            // The type is read from EquipmentDataKeyNo.TYPE, so a non-null type only fits
            // equipment rows.
            if (isOnFloor && (type == null || item.DataList[EquipmentDataKeyNo.TYPE] == type)) {
                // Column 0 is used as the key here, whatever GetKeyNo the sheet uses.
                keyList.Add(item.DataList[0]);
            }
        }
        return keyList;
    }
}
