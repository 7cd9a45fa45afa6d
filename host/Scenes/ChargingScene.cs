using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Charging: the beer (colour mode) purchase, restore, the other apps' links, the message window, back.</summary>
		public static void Build_Charging()
		{
			var root = ScreenRoot();
			var t = root.transform;
			var beer = ScreenButton<ChargingBeerButtonAssistant>("ChargingBeerButton", t, "ChargingButton");
			var restore = ScreenButton<ChargingRestoreButtonAssistant>("ChargingRestoreButton", t, "ChargingButton");
			var melsavel = ScreenButton<MelsavelAppButtonAssistant>("MelsavelAppButton", t, "ChargingButton");
			var calrarel = ScreenButton<CalrarelAppButtonAssistant>("CalrarelAppButton", t, "ChargingButton");
			// All four buttons share one invalid sprite; the array compiles only because each
			// assistant is a ChargingSceneButtonAssistant.
			foreach (var button in new ChargingSceneButtonAssistant[] { beer, restore, melsavel, calrarel }) Kit.Set(button, "_invaildSprite", ScreenSprite("BigInvalidButton"));

			var setter = Kit.Obj("ChargingTextSettter", t, typeof(RectTransform), typeof(ChargingTextSettter)).GetComponent<ChargingTextSettter>();
			// Each text object is named after its field without the leading underscore, e.g.
			// "_thanksText" becomes "thanksText".
			foreach (var field in new[] { "_thanksText", "_charginInfoText", "_changeColorInfoText" }) Kit.Set(setter, field, ScreenText(field.TrimStart('_'), setter.transform));
			// These labels are the "Text" child of each button, so the buttons must be built
			// first.
			Kit.Set(setter, "_melsavelAppText", melsavel.transform.Find("Text").GetComponent<Text>());
			Kit.Set(setter, "_calrarelAppText", calrarel.transform.Find("Text").GetComponent<Text>());
			Kit.Set(setter, "_restoreText", restore.transform.Find("Text").GetComponent<Text>());

			ScreenMessageWindow(t);
			ScreenButton<ToTitleButtonAssistant>("BackButton", t, null);
			root.SetActive(true);
		}
	}
}
