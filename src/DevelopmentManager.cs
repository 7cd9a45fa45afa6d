/*
 * Opens external pages and a prefilled support e-mail through Application.OpenURL. Each public
 * method works on its own, and only OpenMailer builds content: it picks a Japanese or English
 * subject and caution line from the language in SettingData, then appends device, OS, version and
 * system-language lines. It percent-escapes the subject and body into a mailto URL.
 */
using UnityEngine;

/************************************************************/
/// <summary>
/// 制作者情報を扱うデータ 
/// </summary>
/************************************************************/
public class DevelopmentManager : SingletonMonoBehaviour<DevelopmentManager> 
{
	//各サイト
	private const string TWITTER_URL = "https://twitter.com/sample_dev";
	private const string HOME_PAGE_URL = "http://developer.example/";
	private const string ALL_APP_URL_IOS = "http://AppStore.com/sampledev";
	private const string ALL_APP_URL_ANDROID = "https://play.google.com/store/apps/developer?id=sample.dev";
	
	//ストアの指定したページのURLFormat
	private const string STORE_URL_FORMAT_IOS = "https://itunes.apple.com/jp/app/id";
	/// <summary>
	/// A store product id is appended straight after this prefix; OpenReviewPage uses only this
	/// Android form.
	/// </summary>
	private const string STORE_URL_FORMAT_ANDROID = "https://play.google.com/store/apps/details?id=";

	//メールのアドレス
	private const string MAIL_ADRESS = "support@developer.example";
	
	//改行コード
	private const string NEW_LINT_STRING = "\n";
	
	//注意文
	private const string CAUTION_STATEMENT = "---------以下の内容はそのままで---------" + NEW_LINT_STRING;
	/// <summary>
	/// This divider replaces the Japanese caution line whenever the language setting is not
	/// Japanese.
	/// </summary>
	private const string CAUTION_STATEMENT_ENGLISH = "------------------" + NEW_LINT_STRING;

	/************************************************************/
	/// <summary>
	/// アプリ一覧を開く
	/// </summary>
	/************************************************************/
	public void OpenAllApp()
	{
		//URLを開く
		Application.OpenURL(ALL_APP_URL_ANDROID);
	}
	
	/************************************************************/
	/// <summary>
	/// レビューページを開く
	/// </summary>
	/************************************************************/
	public void OpenReviewPage()
	{
		//URLを開く
		Application.OpenURL(STORE_URL_FORMAT_ANDROID + "YOUR_ANDROID_APP_ID");
	}

	/************************************************************/
	/// <summary>
	/// Twitterページを開く
	/// </summary>
	/************************************************************/
	public void OpenTwitterAccount()
	{
		Application.OpenURL(TWITTER_URL);
	}
	
	/************************************************************/
	/// <summary>
	/// 問い合わせメーラーを開く
	/// </summary>
	/************************************************************/
	public void OpenMailer()
	{
		//題名
		string title = "わしの国";
		
		//注意文
		string caution = CAUTION_STATEMENT;

		//言語が日本語でないならタイトルを英語にして、注意文も変更
		if(SettingData.Entity.LanguageType != LanguageType.Japanese)
		{
			// Any language other than Japanese gets the English subject, not only English itself.
			title = "AssortTheNational";
			caution = CAUTION_STATEMENT_ENGLISH;
		}

		//デバイス名
		string deviceName = SystemInfo.deviceName;
		
		//本文
		string description = NEW_LINT_STRING + NEW_LINT_STRING + caution + NEW_LINT_STRING;
		// The body begins with two blank lines so the user writes above the caution line and the
		// device details.
		description += "Device   : " + deviceName + NEW_LINT_STRING;
		description += "OS       : " + SystemInfo.operatingSystem + NEW_LINT_STRING;
		// The version is a fixed string here and is not read from the application at runtime.
		description += "Ver      : " + "1.0" + NEW_LINT_STRING;
		description += "Language : " + Application.systemLanguage.ToString() + NEW_LINT_STRING;
		
		//エスケープ
		description = System.Uri.EscapeDataString(description);
		// EscapeDataString percent-encodes spaces, line breaks and non-ASCII text so the mailto
		// query parses; for example, a newline becomes %0A.
		title   = System.Uri.EscapeDataString(title);
		
		//メーラーを開く
		Application.OpenURL(string.Format("mailto:{0}?subject={1}&body={2}", MAIL_ADRESS, title, description));
	}
}
