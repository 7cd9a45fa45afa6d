using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Game over: the result text, the result saved, share, ranking and back to Title.</summary>
		public static void Build_GameOver()
		{
			var root = ScreenRoot();
			// The panel carries GameOverUIAdjuster and parents all result UI.
			var panel = Kit.Obj("GameOverPanel", root.transform, typeof(RectTransform), typeof(GameOverUIAdjuster)).transform;
			var text = Kit.Obj("GameOverText", panel, typeof(RectTransform), typeof(GameOverText)).GetComponent<GameOverText>();
			Kit.Set(text, "_scoreText", ScreenText("ScoreText", text.transform));
			Kit.Set(text, "_infoText", ScreenText("InfoText", text.transform));

			var share = ScreenButton<ShareButtonAssistant>("ShareButton", panel, "GoodButton");
			// The share button and the game-over text reference each other; the share label is the
			// button's own "Text" child.
			Kit.Set(share, "_gameOverText", text);
			Kit.Set(text, "_shareText", share.transform.Find("Text").GetComponent<Text>());
			var back = ScreenButton<GameOverReturnButtonAssistant>("ReturnButton", panel, "WhiteButton");
			Kit.Set(back, "_icon", Kit.Obj("Icon", back.transform, typeof(RectTransform), typeof(Image)).GetComponent<Image>());
			ScreenButton<RankingButtonAssistant>("RankingButton", panel, "WhiteButton");

			Kit.Obj("ResultSaver", root.transform, typeof(ResultSaver));
			root.SetActive(true);
		}
	}
}
