/*
 * Builds a share post from the caller's text and passes it with SHARE_URL to SocialConnector. It
 * does this either at once, or after ScreenshotCaptor, run as a coroutine on this singleton, has
 * captured the screen.
 */
using UnityEngine;

public class ShareManager : SingletonMonoBehaviour<ShareManager> {

	private const string SCREENSHOT_IMAGE_NAME = "image.png";

	/// <summary>
	/// The screenshot callback reads this field when the capture ends, so it uses whatever the
	/// latest Share call stored.
	/// </summary>
	private string _message;

	protected override void Init() {
		base.Init();
	}

	public void Share (string message, bool shouldPutScreenshot) {
		
		_message = ExternalServiceConfig.CreateShareMessage (message);
        if (shouldPutScreenshot)
        {
            Debug.Log("(スクショあり)" + _message + ExternalServiceConfig.SHARE_URL); //デバッグログ
        }
        else
        {
            Debug.Log("(スクショなし)" + _message + ExternalServiceConfig.SHARE_URL); //デバッグログ
        }

		if (shouldPutScreenshot) {
			
			// 保存した画像のパスを作る
			string path = Application.persistentDataPath + "/image.png";
						
			// スクリーンショットを撮り終えてから、それをつけてシェア
			CaptureScreenshot (() => SocialConnector.Share (_message, ExternalServiceConfig.SHARE_URL, path));
		
		} else {
			
			// スクリーンショットなしシェア
			SocialConnector.Share (_message, ExternalServiceConfig.SHARE_URL);

		}
	}

	/// <summary>
	/// The coroutine runs on this component, so deactivating or destroying it stops the capture
	/// before the callback fires.
	/// </summary>
	public void CaptureScreenshot(System.Action callback = null) {

		StartCoroutine(
			ScreenshotCaptor.Capture(
				SCREENSHOT_IMAGE_NAME,
				callback
				)
			);
	}
}
