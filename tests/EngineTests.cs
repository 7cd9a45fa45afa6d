using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The engine stand-in's rules that the game's jobs rest on.</summary>
public class EngineTests
{
	public class Probe : MonoBehaviour
	{
		public static List<string> Log = new List<string>();
		public Probe Other;
		[SerializeField] Transform _child;
		public Transform Child => _child;
		public Transform ChildAtAwake;
		void Awake() { Log.Add(name + ":Awake"); ChildAtAwake = _child; }
		void OnEnable() => Log.Add(name + ":OnEnable");
		void Start() { Log.Add(name + ":Start"); StartCoroutine(Routine()); }
		void Update() => Log.Add(name + ":Update");
		void OnDestroy() => Log.Add(name + ":OnDestroy");
		IEnumerator Routine()
		{
			Log.Add(name + ":co0");
			yield return null;
			Log.Add(name + ":co1");
			yield return new WaitForSeconds(0.5f);
			Log.Add(name + ":co2 " + Time.frameCount);
		}
	}

	[Fact]
	public void LifecycleRunsInUnityOrderAndWaitForSecondsUsesScaledTime()
	{
		EngineHost.Reset();
		Probe.Log.Clear();
		var hidden = new GameObject("B");
		hidden.SetActive(false);
		hidden.AddComponent<Probe>();
		new GameObject("A").AddComponent<Probe>();
		Assert.Equal(new[] { "A:Awake", "A:OnEnable" }, Probe.Log);

		EngineHost.Frame();
		EngineHost.Frame();
		Assert.Equal(new[] { "A:Awake", "A:OnEnable", "A:Start", "A:co0", "A:Update", "A:Update", "A:co1" }, Probe.Log);

		Time.timeScale = 0.5f; // 0.5 s of game time takes 60 frames
		EngineHost.Run(58 / 60f);
		Assert.DoesNotContain(Probe.Log, l => l.StartsWith("A:co2"));
		EngineHost.Run(2 / 60f);
		Assert.Contains("A:co2 62", Probe.Log);

		hidden.SetActive(true);
		Assert.Equal(new[] { "B:Awake", "B:OnEnable" }, Probe.Log.GetRange(Probe.Log.Count - 2, 2));
	}

	[Fact]
	public void DestroyWaitsForTheFrameEndThenTheObjectIsFakeNullAndItsCoroutinesStop()
	{
		EngineHost.Reset();
		Probe.Log.Clear();
		var probe = new GameObject("A").AddComponent<Probe>();
		EngineHost.Frame();
		probe.gameObject.AddComponent<Killer>();
		EngineHost.Frame();
		Assert.True(probe == null && !probe && probe.gameObject == null);
		Assert.Equal("A:OnDestroy", Probe.Log[^1]);
		Assert.Contains("A:Update", Probe.Log.GetRange(Probe.Log.Count - 3, 3)); // its Update still ran in the frame it was destroyed
		EngineHost.Run(1);
		Assert.DoesNotContain(Probe.Log, l => l.StartsWith("A:co2"));
		Assert.Empty(EngineHost.AllObjects);
	}
	class Killer : MonoBehaviour { void Update() => Destroy(gameObject); }

	[Fact]
	public void SceneLoadKeepsOnlyDontDestroyOnLoadObjectsAndIsDeferredInsideAFrame()
	{
		EngineHost.Reset();
		var built = new List<string>();
		EngineHost.SceneBuilder = name => { built.Add(name); new GameObject(name + "Root"); };
		SceneManager.LoadScene("Title");
		var kept = new GameObject("Kept");
		UnityEngine.Object.DontDestroyOnLoad(kept);
		var loader = new GameObject("Loader").AddComponent<SceneLoader>();

		EngineHost.Frame();

		Assert.Equal(new[] { "Title", "Dungeon" }, built);
		Assert.Equal("Dungeon", SceneManager.GetActiveScene().name);
		Assert.True(loader.NameAfterCall == "Title" && loader == null && GameObject.Find("TitleRoot") == null);
		Assert.True(kept && GameObject.Find("DungeonRoot"));
	}
	class SceneLoader : MonoBehaviour
	{
		public string NameAfterCall;
		void Start() { SceneManager.LoadScene("Dungeon"); NameAfterCall = SceneManager.GetActiveScene().name; }
	}

	[Fact]
	public void PrefabFieldsAreSetBeforeAwakeAndInstantiateRemapsRefsToTheCopy()
	{
		EngineHost.Reset();
		Probe.Log.Clear();
		var dir = Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid());
		Directory.CreateDirectory(Path.Combine(dir, "Prefabs"));
		File.WriteAllText(Path.Combine(dir, "Prefabs", "Thing.prefab"), @"{ ""name"": ""Thing"", ""position"": [1, 2, 0],
			""components"": [ { ""type"": ""Probe"", ""fields"": { ""_child"": { ""ref"": ""Body/Head"" }, ""Other"": { ""ref"": """" } } } ],
			""children"": [ { ""name"": ""Body"", ""children"": [ { ""name"": ""Head"", ""position"": [0, 1, 0] } ] } ] }");
		Environment.SetEnvironmentVariable("RESOURCES_PATH", dir);
		try
		{
			var prefab = Resources.Load<GameObject>("Prefabs/Thing");
			Assert.Empty(Probe.Log); // a prefab is an asset: no Awake
			var a = UnityEngine.Object.Instantiate(prefab).GetComponent<Probe>();
			var b = UnityEngine.Object.Instantiate(prefab).GetComponent<Probe>();

			Assert.Same(a.transform.Find("Body/Head"), a.ChildAtAwake);
			Assert.Same(a, a.Other);
			Assert.NotSame(a.Child, b.Child);
			Assert.Equal(new Vector3(1, 3, 0), b.Child.position);
			Assert.Equal("Thing(Clone)", b.name);
		}
		finally { Environment.SetEnvironmentVariable("RESOURCES_PATH", null); }
	}

	[Serializable]
	public class Saved : ISerializationCallbackReceiver
	{
		[SerializeField] int _coins;
		[NonSerialized] public int Cache;
		public List<int> Floors = new List<int>();
		public List<int> Missing;
		public int Coins { get => _coins; set => _coins = value; }
		public int Before, After;
		public void OnBeforeSerialize() => Before++;
		public void OnAfterDeserialize() => After++;
	}

	[Fact]
	public void JsonUtilityKeepsSerializedFieldsOnlyAndCallsTheReceiver()
	{
		var s = new Saved { Coins = 7, Cache = 3 };
		s.Floors.Add(4);
		var json = JsonUtility.ToJson(s);
		var back = JsonUtility.FromJson<Saved>(json);

		Assert.Equal(@"{""_coins"":7,""Floors"":[4],""Missing"":[],""Before"":1,""After"":0}", json);
		Assert.Equal((7, 0, 1, 0, 1), (back.Coins, back.Cache, back.Floors.Count, back.Missing.Count, back.After));
	}
}
