// Stand-in for Unity's engine: Time, Input, Application, Debug, Random, Screen, SystemInfo and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD, unscaledD;
		public static float time => (float)timeD;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Mouse0 = 323 }

	// Keys, the mouse button and one touch, as the host sets them between frames.
	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		internal static bool pressed, lastPressed;
		internal static Vector3 pointer;
		public static bool GetKey(KeyCode k) => keys.Contains(k);
		public static bool GetKeyDown(KeyCode k) => keys.Contains(k) && !lastKeys.Contains(k);
		/// <summary>
		/// Only button 0 is ever reported, so buttons 1 and 2 always read false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int b) => b == 0 && pressed;
		public static bool GetMouseButtonDown(int b) => b == 0 && pressed && !lastPressed;
		public static bool GetMouseButtonUp(int b) => b == 0 && !pressed && lastPressed;
		public static Vector3 mousePosition => pointer;
		/// <summary>
		/// The mouse press counts as one touch, so this is 1 while the button is held; Unity counts
		/// only real touches.
		/// </summary>
		public static int touchCount => pressed ? 1 : 0;
		internal static void EndFrame() { lastKeys = new HashSet<KeyCode>(keys); lastPressed = pressed; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Spanish = 34, Unknown = 42 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				var p = Path.GetFullPath(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? "save");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		// The stand-in plays the game as it runs on a phone (Android) unless the host says otherwise.
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(Environment.GetEnvironmentVariable("SYSTEM_LANGUAGE"), out SystemLanguage l) ? l : SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;
		public static bool isShowingSplashScreen => false;
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork; // the outside services are stand-ins here
		/// <summary>
		/// A fixed value here; Unity returns the version set in the player settings.
		/// </summary>
		public static string version => "1.0";
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
		public static void Quit() => EngineHost.QuitRequested = true;
		/// <summary>
		/// Saves a blank 1x1 PNG, not the rendered frame that Unity captures.
		/// </summary>
		public static void CaptureScreenshot(string fileName)
		{
			var path = Path.IsPathRooted(fileName) ? fileName : Path.Combine(persistentDataPath, fileName);
			File.WriteAllBytes(path, Resources.BlankPng);
			Console.WriteLine("Screenshot: " + path);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
		public static void LogException(Exception e) { EngineHost.Exceptions.Add(e); Console.Error.WriteLine(e); }
		public static void Log(object message, Object context) => Log(message);
		public static void LogWarning(object message, Object context) => LogWarning(message);
		public static void LogError(object message, Object context) => LogError(message);
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) => rng = new System.Random(seed);
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		/// <summary>
		/// NextDouble never gives 1, while Unity's Random.value includes both 0 and 1.
		/// </summary>
		public static float value => (float)rng.NextDouble();
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}

	public static class SystemInfo
	{
		public static string operatingSystem => Environment.OSVersion.ToString();
		public static string deviceName => Environment.MachineName;
		public static string deviceModel => "Stand-in";
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type t0) { m_Type0 = t0; }
		public RequireComponent(Type t0, Type t1) { m_Type0 = t0; m_Type1 = t1; }
		public RequireComponent(Type t0, Type t1, Type t2) { m_Type0 = t0; m_Type1 = t1; m_Type2 = t2; }
	}
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute { }
}
