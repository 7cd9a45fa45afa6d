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
			LocalizedText("TitleBestScoreText", t).gameObject.AddComponent<TitleBestScoreText>();
			LocalizedText("TitleHaveCoinText", t).gameObject.AddComponent<TitleHaveCoinText>();
			var job = ScreenButton<ToJobSelectButtonAssistant>("ToJobSelectButton", t, "JobSelectBotton");
			Kit.Set(job, "_jobImage", Kit.Obj("JobImage", job.transform, typeof(RectTransform), typeof(Image)));
			ScreenButton<ToBookButtonAssistant>("ToBookButton", t, "ToBookButton");
			ScreenButton<ToChargingButtonAssistant>("ToChargingButton", t, "ToChargingButton");
			ScreenButton<RankingButtonAssistant>("RankingButton", t, "RankingBotton");
			PlainButton<TitleOptionButtonAssistant>("OptionButton", t, "SettingIcon");
			root.SetActive(true);
		}

		/// <summary>A label as the screens have them: Text with LetterSpacing, and FontLocalizar giving the language's font.</summary>
		static Text LocalizedText(string name, Transform parent)
		{
			return Kit.Obj(name, parent, typeof(RectTransform), typeof(Text), typeof(LetterSpacing), typeof(FontLocalizar)).GetComponent<Text>();
		}

		/// <summary>A button whose assistant keeps no sprites of its own: its Image shows the given sprite.</summary>
		static T PlainButton<T>(string name, Transform parent, string sprite) where T : ButtonAssistant
		{
			var button = Kit.Obj(name, parent, typeof(RectTransform), typeof(Image), typeof(Button), typeof(T)).GetComponent<T>();
			button.GetComponent<Image>().sprite = ScreenSprite(sprite);
			return button;
		}
	}
}
