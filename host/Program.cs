using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The start: boots the first scene (Load), then runs frames and the typed commands of standard input, one a line.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			Boot();
			string line;
			while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null && Command(line)) { }
			EngineHost.ApplicationQuit();
		}

		/// <summary>Unity's start: scenes are built by Scenes.Build, and the first scene, Load, is loaded and shown one frame.</summary>
		public static void Boot()
		{
			EngineHost.SceneBuilder = name => Scenes.Build(name);
			// The build settings' scene list, in the order of SceneNo.
			EngineHost.ScenesInBuild = new System.Collections.Generic.List<string> { SceneName.LOAD, SceneName.TITLE, SceneName.OPTION, SceneName.JOB_SELECT,
				SceneName.CHARGING, SceneName.BOOK, SceneName.DUNGEON, SceneName.EVENT, SceneName.GAME_OVER, SceneName.GAME_CLEAR };
			SceneManager.LoadScene(SceneName.LOAD);
			EngineHost.Frame();
		}

		/// <summary>Runs one typed command; false for quit.</summary>
		public static bool Command(string line)
		{
			var args = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (args.Length == 0) { return true; }
			var center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			switch (args[0])
			{
				case "wait": EngineHost.Run(float.Parse(args[1])); break;
				case "key":
					var key = Enum.Parse<KeyCode>(args[1]);
					EngineHost.SetKey(key, true);
					EngineHost.Run(float.Parse(args[2]));
					EngineHost.SetKey(key, false);
					EngineHost.Frame();
					break;
				case "tap":
					var target = EngineHost.AllObjects.FirstOrDefault(o => o.activeInHierarchy && o.name == args[1]);
					if (target == null) { Console.WriteLine("no active object " + args[1]); break; }
					EngineHost.Tap(target);
					EngineHost.Frame();
					break;
				case "swipe":
					var dir = args[1] == "Up" ? Vector3.up : args[1] == "Down" ? Vector3.down : args[1] == "Left" ? Vector3.left : Vector3.right;
					for (int i = 0; i <= 10; i++) { EngineHost.SetPointer(true, center + dir * (Screen.height * 0.03f * i)); EngineHost.Frame(); }
					EngineHost.SetPointer(false, center + dir * (Screen.height * 0.3f));
					EngineHost.Frame();
					break;
				case "press":
					EngineHost.SetPointer(true, center);
					EngineHost.Run(float.Parse(args[1]));
					EngineHost.SetPointer(false, center);
					EngineHost.Frame();
					break;
				case "show": Show(); break;
				case "pause": EngineHost.ApplicationPause(true); break;
				case "resume": EngineHost.ApplicationPause(false); break;
				case "quit": return false;
				default: Console.WriteLine("unknown command: " + line); break;
			}
			return true;
		}

		/// <summary>Prints the scene name and each active object: name, position, text, sprite, interactable, music playing.</summary>
		static void Show()
		{
			Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
			foreach (var o in EngineHost.AllObjects.Where(o => o.activeInHierarchy))
			{
				var p = o.transform.position;
				var s = $"  {o.name} ({p.x:0.##}, {p.y:0.##})";
				var text = o.GetComponent<Text>();
				if (text != null) { s += $" text=\"{text.text}\"" + (text.font != null ? " font=" + text.font.name : ""); }
				var mesh = o.GetComponent<TextMesh>();
				if (mesh != null) { s += $" text=\"{mesh.text}\""; }
				var sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
				if (sprite != null) { s += " sprite=" + sprite.name; }
				var button = o.GetComponent<Selectable>();
				if (button != null) { s += " interactable=" + button.interactable; }
				foreach (var audio in o.GetComponents<AudioSource>().Where(a => a.isPlaying)) { s += " playing=" + audio.clip.name; }
				Console.WriteLine(s);
			}
		}
	}

	/// <summary>
	/// The scenes' objects: one file per scene in Scenes/ with public static void Build_&lt;SceneName&gt;().
	/// </summary>
	public static partial class Scenes
	{
		public static void Build(string name)
		{
			var builder = typeof(Scenes).GetMethod("Build_" + name, BindingFlags.Public | BindingFlags.Static);
			if (builder == null) { Console.WriteLine("no objects for scene " + name); return; }
			try { builder.Invoke(null, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
