// Stand-in for Unity's engine: the player loop (frames, Start/Update/LateUpdate, coroutines, end-of-frame destroys),
// the Unity messages found by name, scenes, input and taps, driven by the host program or by tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Every frame advances time by exactly this amount, whatever real time passes, unlike
		/// Unity, where deltaTime follows the measured frame time.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<(double at, Object obj)> destroyLater = new List<(double, Object)>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool inFrame;
		internal static string pendingScene;

		/// <summary>Called by SceneManager.LoadScene with the scene name: builds that scene's objects.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Unity's "Scenes In Build" list: a scene's buildIndex is its place here (-1 when absent).</summary>
		public static List<string> ScenesInBuild = new List<string>();
		public static bool QuitRequested;
		/// <summary>Exceptions thrown by game code inside Unity messages and coroutines (logged and caught, as Unity does).</summary>
		public static List<Exception> Exceptions = new List<Exception>();
		public static IEnumerable<GameObject> AllObjects => objects.Where(o => !o.destroyed).ToArray();

		public static void Reset()
		{
			foreach (var o in objects.ToArray()) DestroyNow(o);
			objects.Clear(); destroyQueue.Clear(); destroyLater.Clear(); coroutines.Clear(); Exceptions.Clear();
			inFrame = false; pendingScene = null; QuitRequested = false;
			Time.timeD = Time.unscaledD = 0; Time.deltaTime = Time.unscaledDeltaTime = 0; Time.frameCount = 0; Time.timeScale = 1;
			Input.keys.Clear(); Input.pressed = false; Input.pointer = Vector3.zero; Input.EndFrame();
			SceneManagement.SceneManager.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = Mathf.RoundToInt(seconds / FrameTime); i < n && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			inFrame = true;
			try
			{
				Time.frameCount++;
				Time.unscaledDeltaTime = FrameTime;
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.unscaledD += FrameTime;
				Time.timeD += Time.deltaTime;
				foreach (var d in destroyLater.Where(d => d.at <= Time.timeD + 1e-6).ToArray()) { destroyLater.Remove(d); Object.Destroy(d.obj); }
				for (bool any = true; any;)
				{
					any = false;
					foreach (var c in Live())
						if (!c.started && c.awoken && c.enabled) { c.started = true; any = true; StartMessage(c); }
				}
				// Only Start, Update and LateUpdate are sent each frame in this stub; Unity also
				// sends FixedUpdate, which is never sent here.
				foreach (var c in Live()) if (c.started && c.enabled && IsLive(c)) Send(c, "Update");
				foreach (var co in coroutines.ToArray()) if (co.Ready()) co.Step();
				foreach (var c in Live()) if (c.started && c.enabled && IsLive(c)) Send(c, "LateUpdate");
				foreach (var co in coroutines.ToArray()) if (!co.done && co.endOfFrame && IsLive(co.owner)) { co.endOfFrame = false; co.Step(); }
				coroutines.RemoveAll(co => co.done);
				while (destroyQueue.Count > 0)
				{
					var q = destroyQueue.ToArray();
					destroyQueue.Clear();
					foreach (var o in q) DestroyNow(o);
				}
			}
			finally
			{
				inFrame = false;
				Input.EndFrame();
			}
			if (pendingScene != null) { var s = pendingScene; pendingScene = null; SceneManagement.SceneManager.LoadNow(s); }
		}

		static void StartMessage(MonoBehaviour c)
		{
			var m = FindMethod(c.GetType(), "Start");
			if (m == null) return;
			if (Call(c, m, null) is IEnumerator e) c.StartCoroutine(e);
		}

		static bool IsLive(Component c) => c != null && !c.destroyed && c.gameObject.activeInHierarchy;
		static IEnumerable<MonoBehaviour> Live() =>
			objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(IsLive);

		// ---- Unity messages, found by name at any access level, up the class chain ----
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(Component); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}
		internal static void Send(Component c, string name, params object[] args)
		{
			var m = FindMethod(c.GetType(), name);
			if (m != null) Call(c, m, args);
		}

		// ---- lifecycle ----
		internal static void Awaken(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Send(c, "Awake");
			if (!c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Send(c, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (var c in go.components.ToArray())
			{
				if (active) { if (!c.awoken) Awaken(c); else if (!(c is Behaviour b) || b.enabled) Send(c, "OnEnable"); }
				else
				{
					if (c.awoken && (!(c is Behaviour b) || b.enabled)) Send(c, "OnDisable");
					foreach (var co in coroutines) if (co.owner == c) co.done = true;
				}
			}
			foreach (var ch in go.transform.children.ToArray()) if (ch.gameObject.activeSelf) ActivationChanged(ch.gameObject, active);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) ActivationChanged(go, false);
				DestroyTree(go);
				go.transform.DetachSilently();
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c.awoken && IsLive(c) && (!(c is Behaviour b) || b.enabled)) Send(c, "OnDisable");
				if (c.awoken) Send(c, "OnDestroy");
				foreach (var co in coroutines) if (co.owner == c) co.done = true;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if (!(obj is Component)) obj.destroyed = true;
		}
		static void DestroyTree(GameObject go)
		{
			foreach (var ch in go.transform.children.ToArray()) DestroyTree(ch.gameObject);
			foreach (var c in go.components.ToArray())
			{
				if (c.awoken) Send(c, "OnDestroy");
				foreach (var co in coroutines) if (co.owner == c) co.done = true;
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		// ---- what the host drives ----
		public static void SetKey(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
		public static void SetPointer(bool pressed, Vector3 screenPosition) { Input.pressed = pressed; Input.pointer = screenPosition; }

		/// <summary>Pointer down, up and click on the object, handled by it or by its nearest parent that handles each, as Unity's EventSystem does.</summary>
		public static void Tap(GameObject go)
		{
			var graphics = go.GetComponents<UI.Graphic>();
			if (graphics.Length > 0 && !graphics.Any(g => g.raycastTarget && g.isActiveAndEnabled)) { Console.WriteLine("tap " + go.name + ": not a raycast target"); return; }
			// The tap goes straight to the given object without a raycast, so nothing lying over
			// it can block it, unlike Unity's EventSystem, which raycasts from the pointer
			// position.
			var data = new PointerEventData { position = Input.mousePosition };
			Execute<IPointerDownHandler>(go, h => h.OnPointerDown(data));
			Execute<IPointerUpHandler>(go, h => h.OnPointerUp(data));
			Execute<IPointerClickHandler>(go, h => h.OnPointerClick(data));
		}
		static void Execute<T>(GameObject go, Action<T> call)
		{
			for (var t = go.transform; t != null; t = t.parent)
			{
				var handlers = t.gameObject.components.Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToArray();
				if (handlers.Length == 0) continue;
				foreach (var h in handlers)
					try { call((T)(object)h); } catch (Exception e) { Debug.LogException(e); }
				return;
			}
		}

		public static void ApplicationPause(bool paused) { foreach (var c in Live()) Send(c, "OnApplicationPause", paused); }
		public static void ApplicationQuit() { foreach (var c in Live()) Send(c, "OnApplicationQuit"); }
	}

	// ---- coroutines ----
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, endOfFrame;
		internal double waitUntil = -1;
		internal int resumeFrame;
		internal Coroutine waitFor;

		internal bool Ready()
		{
			if (done || endOfFrame) return false;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return false; }
			if (waitFor != null) { if (!waitFor.done) return false; waitFor = null; return true; }
			if (resumeFrame > Time.frameCount || waitUntil >= 0 && Time.timeD + 1e-6 < waitUntil) return false;
			waitUntil = -1;
			return true;
		}

		// Runs the routine up to its next yield and records what it waits for.
		internal void Step()
		{
			while (!done)
			{
				if (stack.Count == 0) { done = true; return; }
				var e = stack.Peek();
				bool moved;
				try { moved = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); done = true; return; }
				if (done) return;
				if (!moved) { stack.Pop(); continue; }
				switch (e.Current)
				{
					case WaitForSeconds w: waitUntil = Time.timeD + w.seconds; resumeFrame = Time.frameCount + 1; return;
					case WaitForEndOfFrame _: endOfFrame = true; return;
					case Coroutine c: waitFor = c; return;
					case IEnumerator nested: stack.Push(nested); continue;
					default: resumeFrame = Time.frameCount + 1; return;
				}
			}
		}
	}
}
