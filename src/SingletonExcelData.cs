/*
 * Generic base for sheet data loaded from JSON: Entity parses the TextAsset named after the
 * concrete type on first access, and lookups find rows by a key column that subclasses may move
 * and read cells by index. Language-dependent columns come in pairs, Japanese first and English
 * next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton対応したExcelのシートから変換したデータ用
/// </summary>
/// <remarks>
/// Resources/Data/クラス名.json（ResourcesFilePath.ASSET_JOB_DATAなど）から最初のアクセス時に一度だけ読み込む
/// </remarks>
[Serializable]
public class SingletonExcelData<T> where T : SingletonExcelData<T> {
    private static T _entity;
    public static T Entity {
        get {
            if (_entity == null) {
                // The asset name is the subclass name, so renaming a subclass needs the asset
                // renamed too; a missing asset makes Load return null and .text throw.
                _entity = JsonUtility.FromJson<T>(Resources.Load<TextAsset>(ResourcesDirectoryPath.DATA + "/" + typeof(T).Name).text);
            }
            return _entity;
        }
    }

    /// <summary>
    /// シートの行のリスト
    /// </summary>
    public List<ExcelItemData> ItemList = new List<ExcelItemData>();

    /// <summary>
    /// キーのインデックスを戻す
    /// </summary>
    protected virtual int GetKeyNo() {
        return 0;
    }

    /// <summary>
    /// データ名のインデックスを戻す（日本語の列、その次が英語の列）
    /// </summary>
    protected virtual int GetNameNo() {
        return GetLanguageNo(1);
    }

    /// <summary>
    /// 現在の言語の列のインデックスを戻す（英語の列は日本語の列の次）
    /// </summary>
    protected int GetLanguageNo(int japaneseNo) {
        // Any language other than Japanese reads the next column, e.g. a name at column 1 is read
        // from column 2.
        return SingletonJsonData<SettingData>.Entity.LanguageType == LanguageType.Japanese ? japaneseNo : japaneseNo + 1;
    }

    /// <summary>
    /// 指定したキーの名前を現在の言語で取得する
    /// </summary>
    public virtual string GetName(string key) {
        return GetItemData(key).DataList[GetNameNo()];
    }

    /// <summary>
    /// 指定したキーの行を取得する（無ければnull）
    /// </summary>
    public ExcelItemData GetItemData(string key) {
        // Returns the first matching row in list order.
        return ItemList.Find(item => item.DataList[GetKeyNo()] == key);
    }

    /// <summary>
    /// 指定した列の値を行の順に取得する
    /// </summary>
    public List<string> ExtractList(int column) {
        return ItemList.ConvertAll(item => item.DataList[column]);
    }

    /// <summary>
    /// 指定したキーの行番号を取得する（無ければ-1）
    /// </summary>
    public int KeyToNo(string key) {
        // Uses the same key column as GetItemData, so the index follows ItemList order.
        return ItemList.FindIndex(item => item.DataList[GetKeyNo()] == key);
    }
}
