// Stand-in for Unity's engine: prefab assets (read from the JSON .prefab files under Resources) and Instantiate's
// deep copy of an object hierarchy, with references inside the copied hierarchy remapped to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	internal static class Prefab
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// ---- loading: all objects and components first, then the field values (so refs resolve) ----
		internal static GameObject Load(string json)
		{
			var j = JObject.Parse(json);
			var pending = new List<(Component, JObject)>();
			var root = Build(j, null, pending);
			foreach (var (c, fields) in pending)
				foreach (var p in fields.Properties())
				{
					var f = FindField(c.GetType(), p.Name);
					if (f != null) f.SetValue(c, Convert(p.Value, f.FieldType, root));
					else
					{
						var prop = c.GetType().GetProperty(p.Name);
						if (prop == null) throw new Exception("Prefab " + root.name + ": no field " + p.Name + " on " + c.GetType().Name);
						prop.SetValue(c, Convert(p.Value, prop.PropertyType, root));
					}
				}
			return root;
		}

		static GameObject Build(JObject j, Transform parent, List<(Component, JObject)> pending)
		{
			var go = new GameObject((string)j["name"] ?? "GameObject", true);
			go.activeSelfValue = (bool?)j["active"] ?? true;
			go.tag = (string)j["tag"] ?? "Untagged";
			go.layer = (int?)j["layer"] ?? 0;
			var claimed = new HashSet<Component>();
			foreach (JObject c in (j["components"] as JArray ?? new JArray()))
			{
				// A component already added as another's [RequireComponent] is the one the file lists.
				var type = FindType((string)c["type"]);
				var comp = go.components.FirstOrDefault(x => x.GetType() == type && !claimed.Contains(x)) ?? go.AddComponentUnawake(type);
				claimed.Add(comp);
				if (c["fields"] is JObject fields) pending.Add((comp, fields));
			}
			var t = go.transform;
			t.SetParent(parent, false);
			if (j["position"] != null) t.localPosition = (Vector3)Convert(j["position"], typeof(Vector3), null);
			if (j["euler"] != null) t.localEulerAngles = (Vector3)Convert(j["euler"], typeof(Vector3), null);
			if (j["scale"] != null) t.localScale = (Vector3)Convert(j["scale"], typeof(Vector3), null);
			foreach (JObject ch in (j["children"] as JArray ?? new JArray())) Build(ch, t, pending);
			return go;
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out var t)) return t;
			t = AppDomain.CurrentDomain.GetAssemblies().Where(a => a == typeof(Object).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine")).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); } })
				.Where(x => typeof(Component).IsAssignableFrom(x)).FirstOrDefault(x => x.FullName == name || x.Name == name);
			return types[name] = t ?? throw new Exception("Prefab: unknown component type " + name);
		}

		internal static FieldInfo FindField(Type type, string name)
		{
			for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				var f = t.GetField(name, Fields);
				if (f != null) return f;
			}
			return null;
		}

		static object Convert(JToken v, Type type, GameObject root)
		{
			if (v.Type == JTokenType.Null) return null;
			if (v is JObject o && o["ref"] != null)
			{
				var t = root.transform.Find((string)o["ref"]) ?? throw new Exception("Prefab " + root.name + ": no object at " + o["ref"]);
				return type == typeof(GameObject) ? t.gameObject : type == typeof(Transform) ? t : (object)t.gameObject.GetComponent(type);
			}
			if (v is JObject a && a["asset"] != null) return Resources.Load((string)a["asset"], type);
			if (type.IsArray)
			{
				var e = type.GetElementType();
				var arr = Array.CreateInstance(e, v.Count());
				int i = 0;
				foreach (var x in v) arr.SetValue(Convert(x, e, root), i++);
				return arr;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var x in v) list.Add(Convert(x, type.GetGenericArguments()[0], root));
				return list;
			}
			if (v is JArray n && (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color)))
			{
				float F(int i, float d) => i < n.Count ? (float)n[i] : d;
				return type == typeof(Vector2) ? new Vector2(F(0, 0), F(1, 0)) : type == typeof(Vector3) ? new Vector3(F(0, 0), F(1, 0), F(2, 0)) : (object)new Color(F(0, 1), F(1, 1), F(2, 1), F(3, 1));
			}
			if (type.IsEnum) return v.Type == JTokenType.String ? Enum.Parse(type, (string)v) : Enum.ToObject(type, (int)v);
			if (v is JObject obj && !type.IsPrimitive && type != typeof(string))
			{
				var inst = Activator.CreateInstance(type);
				foreach (var p in obj.Properties()) FindField(type, p.Name)?.SetValue(inst, Convert(p.Value, FindField(type, p.Name).FieldType, root));
				return inst;
			}
			return v.ToObject(type);
		}

		// ---- Instantiate ----
		internal static GameObject Clone(GameObject original, Transform parent, bool worldPositionStays)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component src && !(src is Transform))
					CopyFields(src, (Component)pair.Value, map);
			if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
			foreach (var g in map.Values.OfType<GameObject>()) { g.isAsset = false; EngineHost.objects.Add(g); }
			if (copy.activeInHierarchy) EngineHost.ActivationChanged(copy, true);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, true) { activeSelfValue = src.activeSelfValue, tag = src.tag, layer = src.layer };
			map[src] = go;
			foreach (var c in src.components)
			{
				map[c] = go.AddComponentUnawake(c.GetType(), false);
			}
			var t = go.transform;
			t.localPosition = src.transform.localPosition; t.localScale = src.transform.localScale; t.localEulerAngles = src.transform.localEulerAngles;
			if (src.transform is RectTransform r) { var rr = (RectTransform)t; rr.sizeDelta = r.sizeDelta; rr.anchorMin = r.anchorMin; rr.anchorMax = r.anchorMax; rr.pivot = r.pivot; }
			foreach (var ch in src.transform.children) CopyTree(ch.gameObject, map).transform.SetParent(t, false);
			return go;
		}

		// Serialized fields (public or [SerializeField]; every field of the engine's own components) are copied.
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// Unlike Unity's Instantiate, which goes through serialization, this copy calls no
			// ISerializationCallbackReceiver method on the source or on the copy.
			bool engine = src.GetType().Assembly == typeof(Object).Assembly;
			for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(Fields))
					if (engine ? !f.IsInitOnly : JsonUtility.IsSerialized(f))
						f.SetValue(dst, CopyValue(f.GetValue(src), map));
			if (src is Behaviour b) ((Behaviour)dst).enabledQuiet = b.enabled;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case string _: return v;
				case Delegate _: return null;
				case Events.UnityEventBase _: return Activator.CreateInstance(v.GetType());
				case Array arr:
					var a = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
					for (int i = 0; i < arr.Length; i++) a.SetValue(CopyValue(arr.GetValue(i), map), i);
					return a;
				case IList list when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var l = (IList)Activator.CreateInstance(v.GetType());
					foreach (var x in list) l.Add(CopyValue(x, map));
					return l;
			}
			var type = v.GetType();
			// A value whose class lacks [Serializable] is returned as it is, so the original and
			// the copy share one instance, while Unity does not serialize such a field and its
			// copy keeps the value its constructor gave it.
			if (type.IsPrimitive || type.IsEnum || !type.IsDefined(typeof(SerializableAttribute), false) || type.IsGenericType || type.Namespace?.StartsWith("System") == true) return v;
			var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
				foreach (var f in t.GetFields(Fields)) f.SetValue(copy, CopyValue(f.GetValue(v), map));
			return copy;
		}
	}
}
