// Stand-in for UnityEngine.JsonUtility: Unity's serialized fields (public or [SerializeField], not properties) handed on to System.Text.Json (Unity engine is not available here).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions compact = Make(false), pretty = Make(true);

		static JsonSerializerOptions Make(bool indented)
		{
			var o = new JsonSerializerOptions
			{
				IncludeFields = true,
				WriteIndented = indented,
				IndentSize = 4,
				NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
				Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
				TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityContract } },
			};
			o.MakeReadOnly();
			return o;
		}

		// The members of an object are exactly the fields Unity serializes, in declaration order, base class first.
		static void UnityContract(JsonTypeInfo info)
		{
			if (info.Kind != JsonTypeInfoKind.Object) return;
			Type t = info.Type;
			info.Properties.Clear();
			if (!t.IsValueType && !t.IsAbstract)
				info.CreateObject = () => Serializer.NewInstance(t);
			var chain = new List<Type>();
			for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType) && b != typeof(Object) && b != typeof(Component) && b != typeof(Behaviour) && b != typeof(MonoBehaviour) && b != typeof(ScriptableObject); b = b.BaseType) chain.Insert(0, b);
			foreach (Type b in chain)
				foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// UnityEngine.Object fields and arrays of them are dropped here, unlike Unity,
					// which writes each such reference as its instance ID.
					if (!Serializer.IsSerializedField(f) || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
					if (f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) continue;
					FieldInfo field = f;
					JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
					p.Get = o => Written(field.GetValue(o), field.FieldType);
					p.Set = (o, v) => field.SetValue(o, v);
					info.Properties.Add(p);
				}
		}

		// Unity never writes null: strings become "", arrays and lists empty, serializable classes a fresh instance.
		static object Written(object v, Type t)
		{
			if (v != null) return v;
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (!t.IsAbstract && !t.IsInterface) return Serializer.NewInstance(t);
			return null;
		}

		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			return JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : compact);
		}

		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
			// A primitive or collection type goes straight to System.Text.Json here, unlike Unity,
			// which throws ArgumentException because the JSON must represent an object type.
			return JsonSerializer.Deserialize(json, type, compact);
		}
	}
}
