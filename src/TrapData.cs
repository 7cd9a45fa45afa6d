/// <summary>
/// 罠のデータ
/// </summary>
public class TrapData : SingletonExcelData<TrapData> {
    /// <summary>
    /// 指定した罠の効果タイプを取得する
    /// </summary>
    public TrapEffectType GetEffectType(string key) {
        return EnumUtility.KeyToType<TrapEffectType>(GetItemData(key).DataList[TrapDataKeyNo.EFFECT_TYPE]);
    }

    /// <summary>
    /// 指定した罠の効果値を取得する（ダメージは最大HPに対する％、モンスター呼びは呼ぶ数）
    /// </summary>
    public string GetEffectValue(string key) {
        // Returned as raw text because its meaning depends on the effect type, so callers parse it
        // themselves.
        return GetItemData(key).DataList[TrapDataKeyNo.EFFECT_VALUE];
    }
}
