using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Event: the event text (with its button to go on) or the how-to-play pages, switched by TmpData.EventKey.</summary>
		public static void Build_Event()
		{
			var root = ScreenRoot();
			ScreenEventView(root.transform, true);
			root.SetActive(true);
		}

		/// <summary>The Event scene's view, also the book's event viewer (there without the how-to-play OK button,
		/// which would start a new game).</summary>
		static EventScrollSwitcher ScreenEventView(Transform parent, bool withHowToPlayButton)
		{
			var switcher = Kit.Obj("EventScrollSwitcher", parent, typeof(RectTransform), typeof(EventScrollSwitcher)).GetComponent<EventScrollSwitcher>();
			Kit.Set(switcher, "_text", ScreenText("TitleText", switcher.transform));

			var view = Kit.Obj("EventScrollView", switcher.transform, typeof(RectTransform), typeof(EventScrollView)).GetComponent<EventScrollView>();
			var content = Kit.Obj("Content", view.transform, typeof(RectTransform)).GetComponent<RectTransform>();
			Kit.Set(view, "_content", content);
			Kit.Set(view, "_mainText", ScreenText("MainText", content));
			Kit.Set(view, "_button", ScreenButton<EventButtonAssistant>("EventButton", content, "DungeonButton", "Text"));
			Kit.Set(switcher, "_eventScrollView", view);

			var howToPlay = Kit.Obj("HowToPlayScrollView", switcher.transform, typeof(RectTransform), typeof(HowToPlayScrollView));
			var pages = new List<Text>();
			for (int i = 1; i <= 5; i++) pages.Add(ScreenText("HowToPlay" + i, howToPlay.transform));
			Kit.Set(howToPlay.GetComponent<HowToPlayScrollView>(), "_textList", pages);
			if (withHowToPlayButton) ScreenButton<HowToPlayScrollViewButtonAssistant>("HowToPlayButton", howToPlay.transform, "DungeonButton", "Text");
			Kit.Set(switcher, "_howToPlayScrollView", howToPlay);
			return switcher;
		}
	}
}
