/// <summary>
/// 敵のデータ
/// </summary>
public class EnemyData : SingletonExcelData<EnemyData> {
    /// <summary>
    /// キーのインデックスを戻す
    /// </summary>
    protected override int GetKeyNo() {
        return EnemyDataKeyNo.KEY;
    }

    /// <summary>
    /// データ名のインデックスを戻す
    /// </summary>
    protected override int GetNameNo() {
        // Languages other than Japanese fall back to the English name column.
        return SingletonJsonData<SettingData>.Entity.LanguageType == LanguageType.Japanese ? EnemyDataKeyNo.NAME_JP : EnemyDataKeyNo.NAME_EN;
    }

    /// <summary>
    /// 指定したキーの名前を取得する
    /// </summary>
    public override string GetName(string key) {
        // ドラゴン（秘宝ドラゴン用）の場合はDragon10扱いにする
        if (key == GameDataFormat.DRAGON_KEY)
        {
            // DRAGON_KEY ("Dragon") is looked up under the Dragon10 entry, so both show the same
            // name; other keys pass through unchanged.
            key = "Dragon10";
        }

        return base.GetName(key);
    }

    /// <summary>
    /// 指定したキーの敵の行動タイプを取得する
    /// </summary>
    public EnemyMoveType GetMoveType(string key)
    {
        // Enemy cells are stored as text and turned into enum values by key; the move type and the
        // attack type both take this path.
        return EnumUtility.KeyToType<EnemyMoveType>(GetItemData(key).DataList[EnemyDataKeyNo.MOVE_TYPE]);
    }

    /// <summary>
    /// 指定したキーの敵の攻撃タイプを取得する
    /// </summary>
    public AttackType GetAttackType(string key)
    {
        return EnumUtility.KeyToType<AttackType>(GetItemData(key).DataList[EnemyDataKeyNo.ATTACK_TYPE]);
    }

    /// <summary>
    /// 指定したキーの敵の攻撃範囲を取得する
    /// </summary>
    public int GetAttackRange(string key)
    {
        // int.Parse throws a FormatException when the cell text isn't an integer, and the same
        // holds for GetHaveCoin.
        return int.Parse(GetItemData(key).DataList[EnemyDataKeyNo.ATTACK_RANGE]);
    }

    /// <summary>
    /// 指定したキーの敵が持っているコインの量を取得する
    /// </summary>
    public int GetHaveCoin(string key)
    {
        // Returns the raw table number with no statue or job modifiers, unlike
        // DrugData.GetQuantity.
        return int.Parse(GetItemData(key).DataList[EnemyDataKeyNo.COIN]);
    }
}
