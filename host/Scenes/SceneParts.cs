using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>The pieces the scene builders share: the canvas, texts, images, buttons and windows.</summary>
	public static partial class Scenes
	{
		/// <summary>The canvas, centred on the screen so that UI positions are screen pixels; built inactive so
		/// every object has its inspector values before Awake runs (the caller activates it at the end).</summary>
		static GameObject ScreenRoot()
		{
			var root = Kit.Obj("Canvas", null, typeof(RectTransform));
			root.SetActive(false);
			root.transform.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			return root;
		}

		static Text ScreenText(string name, Transform parent)
		{
			return Kit.Obj(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
		}

		/// <summary>An Image named as the sprite it shows.</summary>
		static Image ScreenImage(string sprite, Transform parent)
		{
			var image = Kit.Obj(sprite, parent, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
			image.sprite = ScreenSprite(sprite);
			return image;
		}

		static Sprite ScreenSprite(string name)
		{
			return Resources.Load<Sprite>("Sprites/OneBit/" + name);
		}

		/// <summary>A button with its assistant, its normal sprite (and the pushed one, name + "Push"), and a label
		/// child set to the assistant's label field when one is named.</summary>
		static T ScreenButton<T>(string name, Transform parent, string sprite, string labelField = "_text") where T : ButtonAssistant
		{
			var button = PlainButton<T>(name, parent, sprite);
			if (sprite != null)
			{
				Kit.Set(button, "_normalSprite", ScreenSprite(sprite));
				Kit.Set(button, "_pushSprite", ScreenSprite(sprite + "Push"));
			}
			if (Kit.Field(typeof(T), labelField) != null) Kit.Set(button, labelField, ScreenText("Text", button.transform));
			return button;
		}

		/// <summary>A button whose assistant keeps no sprites of its own: its Image shows the given sprite.</summary>
		static T PlainButton<T>(string name, Transform parent, string sprite) where T : ButtonAssistant
		{
			var button = Kit.Obj(name, parent, typeof(RectTransform), typeof(Image), typeof(Button), typeof(T)).GetComponent<T>();
			if (sprite != null) button.GetComponent<Image>().sprite = ScreenSprite(sprite);
			return button;
		}

		/// <summary>A label as the screens have them: Text with LetterSpacing, and FontLocalizar giving the language's font.</summary>
		static Text LocalizedText(string name, Transform parent)
		{
			return Kit.Obj(name, parent, typeof(RectTransform), typeof(Text), typeof(LetterSpacing), typeof(FontLocalizar)).GetComponent<Text>();
		}

		/// <summary>A SingletonWindow's sliding body (hidden, its tween stopped) and its text.</summary>
		static GameObject ScreenWindow(Component window)
		{
			var body = Kit.Obj("Window", window.transform, typeof(RectTransform), typeof(Image), typeof(TweenPosition));
			var tween = body.GetComponent<TweenPosition>();
			tween.enabled = false;
			tween.duration = 0.3f;
			tween.from = new Vector3(0, -Screen.height, 0);
			body.transform.localPosition = tween.from;
			body.SetActive(false);
			Kit.Set(window, "_window", body);
			Kit.Set(window, "_text", ScreenText("WindowText", body.transform));
			return body;
		}

		static void ScreenMessageWindow(Transform parent)
		{
			var window = Kit.Obj("CommonMessageWindow", parent, typeof(RectTransform), typeof(CommonMessageWindow)).GetComponent<CommonMessageWindow>();
			Kit.Set(window, "_button", ScreenButton<CommonMessageWindowButtonAssistant>("MessageOKButton", ScreenWindow(window).transform, null, "Text"));
		}
	}
}
