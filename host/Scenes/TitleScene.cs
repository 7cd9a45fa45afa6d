using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Title: tap to play, the best score and coins, and the buttons to job select, book, charging, option and ranking.</summary>
		public static void Build_Title()
		{
			var root = ScreenRoot();
			var t = root.transform;
			Kit.Obj("TapToPlay", t, typeof(RectTransform), typeof(Image), typeof(TapToPlay));
			// The score and coin components go onto the objects LocalizedText makes.
			LocalizedText("TitleBestScoreText", t).gameObject.AddComponent<TitleBestScoreText>();
			LocalizedText("TitleHaveCoinText", t).gameObject.AddComponent<TitleHaveCoinText>();
			var job = ScreenButton<ToJobSelectButtonAssistant>("ToJobSelectButton", t, "JobSelectBotton");
			// The job image is a child of the button and is assigned to `_jobImage`.
			Kit.Set(job, "_jobImage", Kit.Obj("JobImage", job.transform, typeof(RectTransform), typeof(Image)));
			ScreenButton<ToBookButtonAssistant>("ToBookButton", t, "ToBookButton");
			ScreenButton<ToChargingButtonAssistant>("ToChargingButton", t, "ToChargingButton");
			// The same ranking assistant serves the game-over screen.
			ScreenButton<RankingButtonAssistant>("RankingButton", t, "RankingBotton");
			PlainButton<TitleOptionButtonAssistant>("OptionButton", t, "SettingIcon");
			root.SetActive(true);
		}
	}
}
