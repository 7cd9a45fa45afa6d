/*
 * Keeps the state of the current dungeon run in static fields: a DungeonDataStruct value and a
 * table of floors left per statue effect. Callers change that state through the methods here, and
 * most of them raise a matching event so listeners can refresh. Reset starts a run and Resume
 * reloads it from ResumeData. IncreaseHerarchy counts each statue effect down by one floor, and
 * IsEnabledStatueEffect is what DrugData queries when computing values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ダンジョンデータを管理する
/// </summary>
public static class DungeonData{
    // -----------------　保存するデータ ------------------

    private static DungeonDataStruct _dataStruct;
    /// <summary>
    /// Maps each statue effect to the floors it has left; an effect counts as active while its
    /// value is above 0, and expired entries stay in the table at 0.
    /// </summary>
    private static Dictionary<StatueEffectType, int> _statueEffectTimeDict = new Dictionary<StatueEffectType, int>();

    // -----------------　イベント ------------------

    /// <summary>
    /// 石像の効果が更新された
    /// </summary>
    public static event Action<StatueEffectType> OnSetStatueEffect = (a) => { };
    /// <summary>
    /// Every event starts with an empty handler, so raising it with no subscribers doesn't throw.
    /// </summary>
    public static event Action OnFluctuatePlayerHP = () => { };
    public static event Action OnFluctuateBustEnemyNum = () => { };
    public static event Action<string> OnChangeEquipment = delegate { };
    public static event Action<int> OnChangeEquipmentDcy = delegate { };
    public static event Action<int> OnFluctuateHaveCoin = delegate { };


    // -----------------　プロパティ ------------------

    public static DungeonDataStruct DataStruct { get { return _dataStruct; } }

    public static string EnemyNameOfBustPlayer
    {
        get { return _dataStruct.EnemyNameOfBustPlayer; }
        set { _dataStruct.EnemyNameOfBustPlayer = value; }
    }
    public static int CurrentHerarchy { get { return _dataStruct.CurrentHerarchy; } }
    /// <summary>
    /// Gives two-digit floor text only for floors 1 to 50: floor 7 gives "07", while 0 or 51 gives
    /// "??".
    /// </summary>
    public static string CurrentHerarchyText { get { return CurrentHerarchy > 0 && CurrentHerarchy <= 50 ? CurrentHerarchy.ToString("D2") : "??"; } }
    public static int PlayerHP { get { return _dataStruct.PlayerHP; } }
    public static int BustEnemyNum { get { return _dataStruct.BustEnemyNum; } }
    public static string EquipmentKey { get { return _dataStruct.EquipmentKey; } }
    public static int EquipmentDcy { get { return _dataStruct.EquipmentDcy; } }
    public static int HaveCoin { get { return _dataStruct.HaveCoin; } }
    public static Dictionary<StatueEffectType, int> StatueEffectTimeDict { get { return _statueEffectTimeDict; } }
    public static int DeadDragonNum { get { return _dataStruct.DeadDragonNum; } }
    public static int DragonAtk { get { return _dataStruct.DragonAtk; } }    // 現在のドラゴンの攻撃力
    public static int DragonDcy { get { return _dataStruct.DragonDcy; } }    // 現在のドラゴンの防御力
    public static bool IsDeadDragon { get { return _dataStruct.IsDeadDragon(); } }  // ドラゴンが倒された


    // -----------------　ダンジョンデータ操作 ------------------

    /// <summary>
    /// ダンジョンデータをリセットする
    /// </summary>
    public static void Reset(bool isContinue)
    {
        // The reseter returns the new struct, which is stored back; statue effects are cleared
        // whether or not the run continues.
        _dataStruct = DungeonDataReseter.Reset(_dataStruct, isContinue);
        _statueEffectTimeDict = new Dictionary<StatueEffectType, int>();
    }

    /// <summary>
    /// ダンジョンを再開する
    /// </summary>
    public static void Resume()
    {
        _dataStruct = ResumeData.Entity.DataStruct;

        Debug.Log(JsonUtility.ToJson(_dataStruct, true));

        // With no saved effect JSON, the current table is kept rather than replaced.
        if (!string.IsNullOrEmpty(ResumeData.Entity.StatueEffectTimeDictJson))
        {
            _statueEffectTimeDict = SerializeUtility.Deserialize<Dictionary<StatueEffectType, int>>(ResumeData.Entity.StatueEffectTimeDictJson);
        }
    }

    public static void DeadPlayer() { _dataStruct.IsDeadPlayer = true; }
    public static void DeadDragon()
    {
        _dataStruct.DeadDragon();    // ドラゴンを倒す
        // Both equipment events are raised after the struct's own DeadDragon call, so listeners
        // re-read the key and durability from it.
        OnChangeEquipment(_dataStruct.EquipmentKey);
        OnChangeEquipmentDcy(_dataStruct.EquipmentDcy);
    }
    public static void IncreaseHerarchy()
    {
        ++_dataStruct.CurrentHerarchy;
        // Each new floor also counts every statue effect down by one.
        DecreaseStatueEffect();
    }

    /// <summary>
    /// プレイヤーのHPを変動させようと要求された
    /// </summary>
    public static void FluctuateCurrentPlayerHP(int value)
    {
        // Needs MapManager's player for the upper bound: HP 10 with value -15 ends at 0, and HP 95
        // of max 99 with +10 ends at 99.
        _dataStruct.PlayerHP = Mathf.Clamp(_dataStruct.PlayerHP + value, 0, MapManager.Instance.CharacterChunk.Player.GetMaxHP());  // 最大HPを上回らないようにする
        OnFluctuatePlayerHP();
    }

    /// <summary>
    /// 吹っ飛ばした敵の数が増えた
    /// </summary>
    public static void IncreaseBustEnemyNum()
    {
        ++_dataStruct.BustEnemyNum;
        OnFluctuateBustEnemyNum();
    }

    /// <summary>
    /// 吹っ飛ばした敵の数が減った
    /// </summary>
    public static void DecreaseBustEnemyNum()
    {
        --_dataStruct.BustEnemyNum;
        OnFluctuateBustEnemyNum();
    }

    /// <summary>
    /// 新しい装備品に変更した
    /// </summary>
    public static void ChangeEquipment(string key)
    {
        _dataStruct.ChangeEquipment(key);
        OnChangeEquipment(_dataStruct.EquipmentKey);
        OnChangeEquipmentDcy(_dataStruct.EquipmentDcy);
    }

    /// <summary>
    /// 装備の耐久値を減少させる
    /// </summary>
    public static void DecreaseEquipmentDcy()
    {
        // Durability stops at 0, and at 0 the event still fires with 0.
        _dataStruct.EquipmentDcy = Mathf.Max(_dataStruct.EquipmentDcy - 1, 0);
        OnChangeEquipmentDcy(_dataStruct.EquipmentDcy);
    }

    /// <summary>
    /// ゴールドを変動させる要求がされた
    /// </summary>
    public static int FluctuateCoin(int value)
    {
        int prev = _dataStruct.HaveCoin;
        _dataStruct.HaveCoin = Mathf.Clamp(_dataStruct.HaveCoin + value, 0, GameDataFormat.DUGENO_HAVE_COIN_MAX);  // 上限を超えないようにする
        OnFluctuateHaveCoin(_dataStruct.HaveCoin);
        // Returns the change actually applied: 9990 coins with +20 clamps to 9999 and returns 9.
        return _dataStruct.HaveCoin - prev; // 実際に変動があったかを返す
    }

    /// <summary>
    /// 石像の効果を設定する
    /// </summary>
    public static void SetStatueEffect(StatueEffectType effectType)
    {
        // This event fires before the table is updated, so a handler that calls
        // IsEnabledStatueEffect sees the state from before this effect.
        OnSetStatueEffect(effectType);
        // Setting an effect that is already active restarts its count rather than adding to it.
        _statueEffectTimeDict[effectType] = StatueData.Entity.GetFloorNum(effectType);

        // 装備の耐久のみ不変とする効果の場合
        if(_dataStruct.EquipmentDcy > 0)
        {
            if (effectType == StatueEffectType.BerserkerCurse)
            {
                // Durability 5 becomes 1 here, while PatenceBlessing turns 5 into 6; at 0 neither
                // effect changes it.
                _dataStruct.EquipmentDcy = 1;
            }

            if (effectType == StatueEffectType.PatenceBlessing)
            {
                ++_dataStruct.EquipmentDcy;
            }
        }

        OnChangeEquipment(_dataStruct.EquipmentKey);
        OnChangeEquipmentDcy(_dataStruct.EquipmentDcy);
    }

    /// <summary>
    /// 指定した石像の効果が継続中か
    /// </summary>
    public static bool IsEnabledStatueEffect(StatueEffectType effectType)
    {
        // A type that was never set reads as 0 and so counts as inactive. If the floor count is 3,
        // the effect stays on for this floor and the next two, and ends on the third
        // IncreaseHerarchy.
        return _statueEffectTimeDict.GetValueOrDefault(effectType, 0) > 0;
    }

    /// <summary>
    /// 石像の効果を減少させる
    /// </summary>
    private static void DecreaseStatueEffect()
    {
        // Keys are copied to a list first, so values can be written inside the loop without
        // enumerating the dictionary being changed.
        List<StatueEffectType> effectTypeList = new List<StatueEffectType>(_statueEffectTimeDict.Keys);

        foreach (StatueEffectType key in effectTypeList)
        {
            int prev = _statueEffectTimeDict[key];
            // Entries already at 0 stay at 0, so the prev > 0 test below picks out only the
            // effects that expire on this floor.
            _statueEffectTimeDict[key] = Mathf.Max(_statueEffectTimeDict[key] - 1, 0);

            // Flags are set only on the floor where an effect drops to 0. If several effects
            // expire on the same floor, each sets its own flag.
            if(prev > 0 && _statueEffectTimeDict[key] == 0)
            {
                TmpData.Entity.IsExpiredCurse |= StatueData.Entity.IsDevilEffect(key);
                TmpData.Entity.IsExpiredBlessing |= !StatueData.Entity.IsDevilEffect(key);
            }
        }
    }
}
