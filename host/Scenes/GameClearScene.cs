using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Game clear: the job's image and the button on to the end (the game over screen).</summary>
		public static void Build_GameClear()
		{
			var root = ScreenRoot();
			var panel = Kit.Obj("GameClearPanel", root.transform, typeof(RectTransform), typeof(GameClearUIAdjuster)).transform;
			Kit.Obj("GameClearJobImage", panel, typeof(RectTransform), typeof(Image), typeof(GameClearJobImage));
			ScreenButton<TheEndButtonAssistant>("TheEndButton", panel, "WhiteButton", "Text");
			root.SetActive(true);
		}
	}
}
