using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Book: one scroll of story, artifact, equipment and enemy rows, the story viewer, the back button.</summary>
		public static void Build_Book()
		{
			var root = ScreenRoot();
			var t = root.transform;
			var view = Kit.Obj("BookScrollView", t, typeof(RectTransform), typeof(BookScrollView));
			// The Content RectTransform is made a child of the scroll view and handed to its
			// `_content`, so rows are placed under the view.
			Kit.Set(view.GetComponent<BookScrollView>(), "_content", Kit.Obj("Content", view.transform, typeof(RectTransform)).GetComponent<RectTransform>());

			var viewer = Kit.Obj("BookEventViewr", t, typeof(RectTransform), typeof(BookEventViewr));
			var eventView = ScreenEventView(viewer.transform, false);
			// The event view starts hidden; the viewer keeps it as `_eventScrollSwitcher` to show
			// it later.
			eventView.gameObject.SetActive(false);
			Kit.Set(viewer.GetComponent<BookEventViewr>(), "_eventScrollSwitcher", eventView);

			ScreenButton<BookToTitleButtonAssistant>("BackButton", t, null);
			root.SetActive(true);
		}
	}
}
