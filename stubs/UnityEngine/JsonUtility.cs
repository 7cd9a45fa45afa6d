// Stand-in for Unity's engine: JsonUtility, handed on to Newtonsoft.Json with Unity's rules (public fields and
// [SerializeField] non-public fields, no properties, no dictionaries; ISerializationCallbackReceiver called around it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}

	public static class JsonUtility
	{
		class UnityRules : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type type)
			{
				var list = new List<MemberInfo>();
				for (var t = type; t != null && t != typeof(object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (IsSerialized(f)) list.Add(f);
				return list;
			}
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var p = base.CreateProperty(member, memberSerialization);
				p.Readable = p.Writable = true;
				p.Ignored = false;
				p.ValueProvider = new NoNulls(p.ValueProvider, ((FieldInfo)member).FieldType);
				return p;
			}
			protected override JsonObjectContract CreateObjectContract(Type objectType)
			{
				var c = base.CreateObjectContract(objectType);
				if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
				{
					c.OnSerializingCallbacks.Add((o, _) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
					c.OnDeserializedCallbacks.Add((o, _) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
				}
				return c;
			}
		}

		// Unity writes no nulls: a null string is written "", a null list, array or serializable class as an empty one.
		class NoNulls : IValueProvider
		{
			readonly IValueProvider inner;
			readonly Type type;
			public NoNulls(IValueProvider inner, Type type) { this.inner = inner; this.type = type; }
			public void SetValue(object target, object value) => inner.SetValue(target, value);
			public object GetValue(object target) => inner.GetValue(target) ?? (
				type == typeof(string) ? "" :
				type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) :
				type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && !typeof(Object).IsAssignableFrom(type) ? Activator.CreateInstance(type) : null);
		}

		/// <summary>
		/// The field's type is not checked for [Serializable], so a public field of a plain class
		/// without it is written here, while Unity's serializer skips such a field.
		/// </summary>
		internal static bool IsSerialized(FieldInfo f) =>
			!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(IDictionary).IsAssignableFrom(f.FieldType) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
			&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

		static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ContractResolver = new UnityRules(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
		};

		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint) =>
			obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
		/// <summary>
		/// Unity's JsonUtility accepts only an object at the top level and throws for a JSON array
		/// or bare value, while Newtonsoft here also reads arrays, lists and primitives.
		/// </summary>
		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
		// Unity's native reader stops at the first NUL character, so trailing NULs are ignored.
		public static object FromJson(string json, Type type) =>
			string.IsNullOrEmpty(json) ? (type.IsValueType ? Activator.CreateInstance(type) : null) : JsonConvert.DeserializeObject(json.Split('\0')[0], type, settings);
	}
}
