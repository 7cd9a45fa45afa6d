using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>What the tests share: a fresh run of the app, as a new start of the program would be.</summary>
static class TestApp
{
	public static string SaveFolder { get; private set; }

	/// <summary>A clean engine, and the game's static state as a new process has it: save data read again
	/// from the save folder (a new empty one unless given), no store, no passed-on values.</summary>
	public static void Reset(string saveFolder = null)
	{
		EngineHost.Reset();
		SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
		foreach (var type in new[] { typeof(SingletonJsonData<UserData>), typeof(SingletonJsonData<SettingData>), typeof(SingletonJsonData<ResumeData>), typeof(TmpData) })
			type.GetField("_entity", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(PurchasingManager).GetField("_storeController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityEngine.Random.InitState(7);
	}

	/// <summary>The real start (Load, through the host's boot), run until Title or the saved scene.</summary>
	public static void Start(string saveFolder = null)
	{
		Reset(saveFolder);
		Host.Program.Boot();
		EngineHost.Run(3f);
	}

	/// <summary>Quits, then starts again on the same save folder.</summary>
	public static void Restart()
	{
		EngineHost.ApplicationQuit();
		Start(SaveFolder);
	}

	public static GameObject Find(string name) => EngineHost.AllObjects.First(o => o.activeInHierarchy && o.name == name);

	public static string Text(string name) => Find(name).GetComponent<Text>().text;
}
