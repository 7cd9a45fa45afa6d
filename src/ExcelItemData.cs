using System;
using System.Collections.Generic;

/// <summary>
/// Excelのシートの1行分のデータ
/// </summary>
[Serializable]
public class ExcelItemData {
    /// <summary>
    /// 行のセルの値（列の順）
    /// </summary>
    public List<string> DataList = new List<string>();
}
