/// <summary>
/// 文字のデータ
/// </summary>
public class TextData : SingletonExcelData<TextData> {
    /// <summary>
    /// 指定したキーの文字を現在の言語で取得する
    /// </summary>
    public string Get(string key) {
        // 列は TextDataKeyNo の KEY, JP, EN
        return GetName(key);
    }
}
