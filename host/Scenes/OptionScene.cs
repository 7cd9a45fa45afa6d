using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Option: language, BGM and SE mute, colour mode (shown once paid), the developer's links (DevelopmentManager), back.</summary>
		public static void Build_Option()
		{
			var root = ScreenRoot();
			var t = root.transform;
			// Each label shows its name without "Text", e.g. "BGMText" shows "BGM".
			foreach (var label in new[] { "LanguageText", "BGMText", "SEText" }) LocalizedText(label, t).text = label.Replace("Text", "");

			Kit.Set(PlainButton<SettingLanguageButtonAssistant>("JapaneseButton", t, "JpButton"), "_languageType", LanguageType.Japanese);
			Kit.Set(PlainButton<SettingLanguageButtonAssistant>("EnglishButton", t, "EnButton"), "_languageType", LanguageType.English);
			// The push sprite is the current sprite's name plus "Push", e.g. "JpButton" gives
			// "JpButtonPush", so each button's Image must already have a sprite.
			foreach (var button in new[] { t.Find("JapaneseButton"), t.Find("EnglishButton") }) Kit.Set(button.GetComponent<SettingLanguageButtonAssistant>(), "_pushSprite", ScreenSprite(button.GetComponent<Image>().sprite.name + "Push"));

			foreach (var audio in new[] { "BGM", "SE" })
				foreach (var setting in new[] { "On", "Off" })
				{
					// Four buttons: BGMOnButton, BGMOffButton, SEOnButton, SEOffButton, with the
					// sprite "OnButton" or "OffButton".
					var mute = PlainButton<SettingMuteButtonAssistant>(audio + setting + "Button", t, setting + "Button");
					// AudioType and ButtonType are non-public nested enums, reached by name;
					// "BGM", "SE", "On" and "Off" must match their members.
					Kit.Set(mute, "_audioType", Nested(typeof(SettingMuteButtonAssistant), "AudioType", audio));
					Kit.Set(mute, "_buttonType", Nested(typeof(SettingMuteButtonAssistant), "ButtonType", setting));
					Kit.Set(mute, "_pushSprite", ScreenSprite(setting + "ButtonPush"));
				}

			var color = PlainButton<ChangeColorModeButtonAssistant>("ChangeColorModeButton", t, "OneBitButton");
			foreach (var (field, sprite) in new[] { ("_oneBitButtonSprite", "OneBitButton"), ("_oneBitButtonPushSprite", "OneBitButtonPush"), ("_threeBitButtonSprite", "ThreeBitButton"), ("_threeBitButtonPushSprite", "ThreeBitButtonPush") })
				Kit.Set(color, field, ScreenSprite(sprite));

			// The developer's links: buttons calling DevelopmentManager, as their onClick is set in the inspector.
			var development = Kit.Obj("DevelopmentManager", t, typeof(DevelopmentManager)).GetComponent<DevelopmentManager>();
			foreach (var (name, call) in new (string, Action)[] { ("AllAppButton", development.OpenAllApp), ("ReviewButton", development.OpenReviewPage), ("TwitterButton", development.OpenTwitterAccount), ("MailButton", development.OpenMailer) })
			{
				var link = Kit.Obj(name, t, typeof(RectTransform), typeof(Image), typeof(Button));
				// Each loop pass captures its own `call`, so every button calls its own method.
				link.GetComponent<Button>().onClick.AddListener(() => call());
				link.AddComponent<ChangeScaleButtonAssistant>();
			}

			PlainButton<ToTitleButtonAssistant>("BackButton", t, "ReturnIcon");
			root.SetActive(true);
		}

		static object Nested(Type type, string enumName, string value)
		{
			// GetNestedType with NonPublic alone returns null for a public nested type; Enum.Parse
			// then throws, as it does for an unknown name.
			return Enum.Parse(type.GetNestedType(enumName, BindingFlags.NonPublic), value);
		}
	}
}
