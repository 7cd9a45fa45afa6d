// Stand-in for Unity's engine: Resources.Load/LoadAll, reading the repo's Resources folder (prefabs as JSON, text,
// placeholder art, sound and fonts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
		static string root;
		static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

		// RESOURCES_PATH, else the first Resources folder walking up from the current directory or the program's.
		internal static string Root
		{
			get
			{
				var set = Environment.GetEnvironmentVariable("RESOURCES_PATH");
				if (!string.IsNullOrEmpty(set)) return set;
				foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
					for (var d = new DirectoryInfo(start); root == null && d != null; d = d.Parent)
						if (Directory.Exists(Path.Combine(d.FullName, "Resources"))) root = Path.Combine(d.FullName, "Resources");
				return root ??= "Resources";
			}
		}

		static string[] Extensions(Type t) =>
			t == typeof(GameObject) ? new[] { ".prefab" } :
			t == typeof(TextAsset) ? new[] { ".json", ".txt", ".csv", ".bytes" } :
			t == typeof(Sprite) || t == typeof(Texture2D) || t == typeof(Texture) ? new[] { ".png" } :
			t == typeof(AudioClip) ? new[] { ".wav" } :
			t == typeof(Font) ? new[] { ".ttf" } :
			t == typeof(Material) ? new[] { ".mat" } :
			new[] { ".prefab", ".json", ".txt", ".csv", ".bytes", ".png", ".wav", ".ttf", ".mat" };

		static Type TypeOfFile(string ext, Type asked) =>
			asked != typeof(Object) && asked != typeof(Texture) ? asked :
			ext == ".prefab" ? typeof(GameObject) : ext == ".png" ? typeof(Texture2D) : ext == ".wav" ? typeof(AudioClip) :
			ext == ".ttf" ? typeof(Font) : ext == ".mat" ? typeof(Material) : typeof(TextAsset);

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			if (type.IsSubclassOf(typeof(Component)))
				return (Load(path, typeof(GameObject)) as GameObject)?.GetComponent(type);
			var file = Extensions(type).Select(e => Path.Combine(Root, path + e)).FirstOrDefault(File.Exists);
			return file == null ? null : LoadFile(file, type);
		}

		public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
		public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
		public static Object[] LoadAll(string path, Type type)
		{
			var dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new Object[0];
			var exts = Extensions(type);
			return Directory.GetFiles(dir).Where(f => exts.Contains(Path.GetExtension(f))).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => LoadFile(f, type)).Where(o => o != null).ToArray();
		}

		/// <summary>
		/// Every image loads as a blank 1x1 texture and every sound as a one-second clip, whatever
		/// the file holds; Unity gives the file's real pixel size and length.
		/// </summary>
		static Object LoadFile(string file, Type asked)
		{
			var ext = Path.GetExtension(file);
			var type = TypeOfFile(ext, asked);
			if (cache.TryGetValue((file, type), out var o) && o) return o;
			var name = Path.GetFileNameWithoutExtension(file);
			if (type == typeof(GameObject)) o = Prefab.Load(File.ReadAllText(file));
			else if (type == typeof(TextAsset)) o = new TextAsset { bytes = File.ReadAllBytes(file) };
			else if (type == typeof(Texture2D)) o = new Texture2D(1, 1);
			else if (type == typeof(Sprite)) o = new Sprite { texture = new Texture2D(1, 1) { name = name } };
			else if (type == typeof(AudioClip)) o = new AudioClip { length = 1f };
			else if (type == typeof(Font)) o = new Font();
			else if (type == typeof(Material)) o = new Material(null);
			else return null;
			o.name = name;
			return cache[(file, type)] = o;
		}
	}
}
