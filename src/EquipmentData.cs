/// <summary>
/// 装備（武器・巻物）のデータ
/// </summary>
public class EquipmentData : SingletonExcelData<EquipmentData> {
    /// <summary>
    /// データ名のインデックスを戻す
    /// </summary>
    protected override int GetNameNo() {
        // The English name column sits right after NAME_JP.
        return GetLanguageNo(EquipmentDataKeyNo.NAME_JP);
    }

    /// <summary>
    /// 指定したキーの名前を取得する（装備なしは「なし」）
    /// </summary>
    public override string GetName(string key) {
        // An empty key means no equipment and shows the text entry "None" instead of looking up a
        // row.
        if (string.IsNullOrEmpty(key)) { return SingletonExcelData<TextData>.Entity.Get("None"); }

        return base.GetName(key);
    }

    /// <summary>
    /// 現在の装備の攻撃力を取得する（装備なしは0）
    /// </summary>
    public int GetCurrentEquipmentAtk() {
        if (string.IsNullOrEmpty(DungeonData.EquipmentKey)) { return 0; }

        // The ATK cell is stored as text and parsed on every call.
        return int.Parse(GetItemData(DungeonData.EquipmentKey).DataList[EquipmentDataKeyNo.ATK]);
    }

    /// <summary>
    /// 指定したキーの装備のタイプを取得する（装備なしはNone）
    /// </summary>
    public ItemType GetItemType(string key) {
        if (string.IsNullOrEmpty(key)) { return ItemType.None; }

        // The TYPE cell must spell an ItemType name exactly, or the parse throws.
        return EnumUtility.KeyToType<ItemType>(GetItemData(key).DataList[EquipmentDataKeyNo.TYPE]);
    }

    /// <summary>
    /// 指定したキーの装備の売値を取得する
    /// </summary>
    public int GetSale(string key) {
        // Unlike the methods above, an empty or unknown key reaches GetItemData, whose null row
        // makes the cell access throw.
        return int.Parse(GetItemData(key).DataList[EquipmentDataKeyNo.SALE]);
    }
}
