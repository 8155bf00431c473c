// Stand-in for UnityEngine's asset types and Resources loading: text files are real, art is a blank placeholder (Unity engine is not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_bytes;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes, string name) { m_bytes = bytes; this.name = name; }
		public string text
		{
			get
			{
				int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
			}
		}
		public override string ToString() => text;
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, BGRA32 = 14, RFloat = 18, RGBAFloat = 20 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
		public Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			// Unlike Unity, which allocates pixel memory and mip levels, this stub keeps no
			// pixels, and mipChain is ignored.
			base.width = width; base.height = height; format = textureFormat;
		}
	}

	public sealed class Sprite : Object { }

	public class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		public static int PropertyToID(string name) { if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1; return id; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();

		/// <summary>
		/// Unlike Unity, this stub only records the value in a dictionary that nothing here reads
		/// back, so nothing is drawn with it.
		/// </summary>
		public void SetFloat(string name, float value) => props[name] = value;
	}

	public sealed class AudioClip : Object
	{
		// A blank clip (missing art) lasts one minute, the length of a short song: enough that music played once does not end at once.
		public int samples { get; private set; } = 60 * 44100;
		public int frequency { get; private set; } = 44100;
		public float length => frequency > 0 ? (float)samples / frequency : 0f;
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Serializer.NewInstance(type);
			Serializer.Prepare(so);
			UnityMessages m = UnityMessages.Of(type);
			UnityMessages.Call(so, m.Awake);
			UnityMessages.Call(so, m.OnEnable);
			return so;
		}
	}

	/// <summary>Reads the files under <see cref="RootPath"/> (the game's Resources folder): text files become TextAssets, missing art comes back blank.</summary>
	public static class Resources
	{
		static string root;
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly HashSet<string> textExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".txt", ".csv", ".json", ".xml", ".bytes", ".html", ".htm", ".yaml", ".fnt", ".md", ".tsv" };

		/// <summary>The Resources folder; by default 001_Assets/Resources found upward from the working or program folder.</summary>
		public static string RootPath
		{
			get
			{
				if (root != null) return root;
				foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
					for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
					{
						string p = Path.Combine(d.FullName, "001_Assets", "Resources");
						if (Directory.Exists(p)) return root = p;
					}
				return root = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
			}
			set { root = value; cache.Clear(); }
		}
		internal static void ResetState() => cache.Clear();

		static string Resolve(string relative, bool dir)
		{
			string cur = RootPath;
			string[] parts = relative.Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
			{
				bool last = i == parts.Length - 1;
				if (!Directory.Exists(cur)) return null;
				string found = null;
				if (last && !dir)
				{
					foreach (string f in Directory.GetFiles(cur))
						if (string.Equals(Path.GetFileNameWithoutExtension(f), parts[i], StringComparison.OrdinalIgnoreCase) && !f.EndsWith(".meta")) { found = f; break; }
				}
				else
					foreach (string d in Directory.GetDirectories(cur))
						if (string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) { found = d; break; }
				if (found == null) return null;
				cur = found;
			}
			return cur;
		}

		static bool IsText(string file) => textExtensions.Contains(Path.GetExtension(file));

		static Object FromFile(string file, Type type)
		{
			string n = Path.GetFileNameWithoutExtension(file);
			// A text file asked for as a type that TextAsset cannot be assigned to gives null.
			if (IsText(file)) return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllBytes(file), n) : null;
			// A non-text file asked for as Object or TextAsset gives null; any other type gets a
			// blank asset, since no art is decoded.
			return type == typeof(Object) || type == typeof(TextAsset) ? null : BlankAsset(type, n, null);
		}

		static Object BlankAsset(Type type, string name, string path)
		{
			if (type == typeof(GameObject)) return Serializer.BlankPrefab("Resources:" + path, name, PrefabTable.FieldComponents.TryGetValue(path ?? "", out Type[] t) ? t : null);
			if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)) return null;
			if (typeof(ScriptableObject).IsAssignableFrom(type)) { ScriptableObject so = ScriptableObject.CreateInstance(type); so.name = name; return so; }
			return Serializer.Blank(type, name);
		}

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path.ToLowerInvariant() + "|" + systemTypeInstance.FullName;
			if (cache.TryGetValue(key, out Object o) && o != null) return o;
			string file = Resolve(path, false);
			if (file != null) o = FromFile(file, systemTypeInstance);
			// Unlike Unity, where a missing path gives null, a request for any type other than
			// TextAsset or Object gets a blank asset even when no file exists. A component type
			// gets that component from a blank prefab.
			if (o == null && (file == null || !IsText(file)) && systemTypeInstance != typeof(TextAsset) && systemTypeInstance != typeof(Object))
			{
				if (typeof(Component).IsAssignableFrom(systemTypeInstance))
					o = ((GameObject)BlankAsset(typeof(GameObject), Path.GetFileName(path), path)).GetComponent(systemTypeInstance, true);
				else o = BlankAsset(systemTypeInstance, Path.GetFileName(path), path);
			}
			if (o != null) cache[key] = o;
			return o;
		}

		public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
		public static T[] LoadAll<T>(string path) where T : Object => Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o);
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			var result = new List<Object>();
			string dir = Resolve(path, true);
			if (dir == null)
			{
				string file = Resolve(path, false);
				if (file != null && Load(path, systemTypeInstance) is Object one) result.Add(one);
				return result.ToArray();
			}
			var files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
			files.Sort(StringComparer.Ordinal);
			foreach (string f in files)
			{
				if (f.EndsWith(".meta")) continue;
				string rel = Path.GetRelativePath(RootPath, f);
				rel = Path.ChangeExtension(rel, null).Replace('\\', '/');
				string key = rel.ToLowerInvariant() + "|" + systemTypeInstance.FullName;
				if (!cache.TryGetValue(key, out Object o) || o == null)
				{
					o = FromFile(f, systemTypeInstance);
					if (o != null) cache[key] = o;
				}
				if (o != null) result.Add(o);
			}
			return result.ToArray();
		}
	}
}
