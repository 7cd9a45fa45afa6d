/// <summary>
/// 石像の効果のデータ（キーはStatueEffectTypeの名前）
/// </summary>
public class StatueData : SingletonExcelData<StatueData> {
    /// <summary>
    /// 指定した効果が続くフロア数を取得する
    /// </summary>
    public int GetFloorNum(StatueEffectType effectType) {
        // The row is found by the enum member's name, and int.Parse throws if the floor-count cell
        // is not a whole number.
        return int.Parse(GetItemData(effectType.ToString()).DataList[StatueDataKeyNo.FLOOR_NUM]);
    }

    /// <summary>
    /// 指定した効果が悪魔の像の効果（呪い）か
    /// </summary>
    public bool IsDevilEffect(StatueEffectType effectType) {
        // Decided by name alone: any member whose name ends in Curse counts, and no data is looked
        // up.
        return effectType.ToString().EndsWith("Curse");
    }

    /// <summary>
    /// 指定した効果の解説を現在の言語で取得する
    /// </summary>
    public string GetInfo(StatueEffectType effectType) {
        return GetItemData(effectType.ToString()).DataList[GetLanguageNo(StatueDataKeyNo.INFO_JP)];
    }
}
