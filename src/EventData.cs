/// <summary>
/// イベント（ストーリー）のデータ
/// </summary>
public class EventData : SingletonExcelData<EventData> {
    /// <summary>
    /// 指定したキーのタイトルを現在の言語で取得する
    /// </summary>
    public string GetTitle(string key) {
        // Title and text each read the Japanese column, or the column after it when the language
        // setting is not Japanese.
        return GetItemData(key).DataList[GetLanguageNo(EventDataKeyNo.TITLE_JP)];
    }

    /// <summary>
    /// 指定したキーの本文を現在の言語で取得する（"#画像名"の行は画像、"[文字]"の行はボタン）
    /// </summary>
    public string GetText(string key) {
        return GetItemData(key).DataList[GetLanguageNo(EventDataKeyNo.TEXT_JP)];
    }
}
