/// <summary>
/// 薬のデータ
/// </summary>
public class DrugData : SingletonExcelData<DrugData> {
    /// <summary>
    /// キーのインデックスを戻す
    /// </summary>
    protected override int GetKeyNo() {
        return DrugDataKeyNo.KEY;
    }

    /// <summary>
    /// データ名のインデックスを戻す
    /// </summary>
    protected override int GetNameNo() {
        // Any language other than Japanese reads the English name column.
        return SingletonJsonData<SettingData>.Entity.LanguageType == LanguageType.Japanese ? DrugDataKeyNo.NAME_JP : DrugDataKeyNo.NAME_EN;
    }

    /// <summary>
    /// 指定したキーの効果量を取得する
    /// </summary>
    public int GetQuantity(string key) {
        // 基本値
        int quantity = int.Parse(GetItemData(key).DataList[DrugDataKeyNo.QUANTITY]);

        // ダンジョンで受けた石像の効果を算出する
        if (DungeonData.IsEnabledStatueEffect(StatueEffectType.LifeBlessing)) { quantity *= 2; }
        // This runs after the doubling, so the curse wins: a base of 10 with both statues active
        // still gives 0.
        if (DungeonData.IsEnabledStatueEffect(StatueEffectType.SuckingBloodCurse)) { quantity = 0; }

        // レンジャーの自然回復効果
        if (SingletonJsonData<UserData>.Entity.CurrentJobKey == "Ranger") { quantity = (int)(quantity * 2f); }

        // The Ranger doubling stacks with LifeBlessing, so a base of 10 with the blessing and the
        // Ranger job yields 10×2×2 = 40.
        return quantity;
    }
}
