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
		public byte[] bytes => m_bytes;
		public long dataSize => m_bytes.Length;
		public override string ToString() => text;
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, BGRA32 = 14, RFloat = 18, RGBAFloat = 20 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; } = 1;
		public Vector2 texelSize => new Vector2(width > 0 ? 1f / width : 0f, height > 0 ? 1f / height : 0f);
	}

	public class Texture2D : Texture
	{
		Color[] pixels = new Color[0];
		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
		public Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			base.width = width; base.height = height; format = textureFormat;
			pixels = new Color[Math.Max(0, width * height)];
		}
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain) { }
		public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.white)); return t; } }
		public static Texture2D blackTexture { get { var t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.black)); return t; } }
		static Color[] Fill(int n, Color c) { var a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }
		int Index(int x, int y) => Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1);
		public Color GetPixel(int x, int y) => pixels.Length == 0 ? Color.clear : pixels[Index(x, y)];
		public void SetPixel(int x, int y, Color color) { if (pixels.Length > 0) pixels[Index(x, y)] = color; }
		public Color[] GetPixels() => (Color[])pixels.Clone();
		public void SetPixels(Color[] colors) => Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
		public Color32[] GetPixels32() => Array.ConvertAll(pixels, c => (Color32)c);
		public void SetPixels32(Color32[] colors) => SetPixels(Array.ConvertAll(colors, c => (Color)c));
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
		public bool Resize(int width, int height) { base.width = width; base.height = height; pixels = new Color[width * height]; return true; }
		public bool Reinitialize(int width, int height) => Resize(width, height);
		public bool LoadImage(byte[] data) => data != null && data.Length > 0;
		public byte[] EncodeToPNG() => new byte[0];
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect => rect;
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		public Vector4 border { get; private set; }
		public Bounds bounds => new Bounds(new Vector3((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit));
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
			new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default)
		{
			Sprite s = Create(texture, rect, pivot, pixelsPerUnit);
			s.border = border;
			return s;
		}
	}
	public enum SpriteMeshType { FullRect, Tight }

	public class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		public static Shader Find(string name) => new Shader { name = name };
		public static int PropertyToID(string name) { if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1; return id; }
		internal static string NameOf(int id) { foreach (var kv in ids) if (kv.Value == id) return kv.Key; return "#" + id; }
		public bool isSupported => true;
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		readonly HashSet<string> keywords = new HashSet<string>();
		public Material() { shader = new Shader { name = "Standard" }; }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader; renderQueue = source.renderQueue;
			foreach (var kv in source.props) props[kv.Key] = kv.Value;
			keywords.UnionWith(source.keywords);
		}
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset { get => (Vector2)GetVector("_MainTex_ST_Offset"); set => SetVector("_MainTex_ST_Offset", value); }
		public Vector2 mainTextureScale { get => props.ContainsKey("_MainTex_ST_Scale") ? (Vector2)GetVector("_MainTex_ST_Scale") : Vector2.one; set => SetVector("_MainTex_ST_Scale", value); }
		public string[] shaderKeywords { get => new List<string>(keywords).ToArray(); set { keywords.Clear(); keywords.UnionWith(value); } }

		T Get<T>(string n, T d) => props.TryGetValue(n, out object v) && v is T t ? t : d;
		public bool HasProperty(string name) => props.ContainsKey(name);
		public bool HasProperty(int id) => HasProperty(Shader.NameOf(id));
		public void SetFloat(string name, float value) => props[name] = value;
		public void SetFloat(int id, float value) => SetFloat(Shader.NameOf(id), value);
		public float GetFloat(string name) => Get(name, 0f);
		public float GetFloat(int id) => GetFloat(Shader.NameOf(id));
		public void SetInt(string name, int value) => props[name] = (float)value;
		public void SetInt(int id, int value) => SetInt(Shader.NameOf(id), value);
		public int GetInt(string name) => (int)GetFloat(name);
		public int GetInt(int id) => GetInt(Shader.NameOf(id));
		public void SetColor(string name, Color value) => props[name] = value;
		public void SetColor(int id, Color value) => SetColor(Shader.NameOf(id), value);
		public Color GetColor(string name) => Get(name, Color.white);
		public Color GetColor(int id) => GetColor(Shader.NameOf(id));
		public void SetVector(string name, Vector4 value) => props[name] = value;
		public void SetVector(int id, Vector4 value) => SetVector(Shader.NameOf(id), value);
		public Vector4 GetVector(string name) => Get(name, Vector4.zero);
		public Vector4 GetVector(int id) => GetVector(Shader.NameOf(id));
		public void SetTexture(string name, Texture value) => props[name] = value;
		public void SetTexture(int id, Texture value) => SetTexture(Shader.NameOf(id), value);
		public Texture GetTexture(string name) => Get<Texture>(name, null);
		public Texture GetTexture(int id) => GetTexture(Shader.NameOf(id));
		public void EnableKeyword(string keyword) => keywords.Add(keyword);
		public void DisableKeyword(string keyword) => keywords.Remove(keyword);
		public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
		public void CopyPropertiesFromMaterial(Material m) { foreach (var kv in m.props) props[kv.Key] = kv.Value; }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public int[] triangles { get; set; } = new int[0];
		public int vertexCount => vertices.Length;
		public int subMeshCount { get; set; } = 1;
		public Bounds bounds { get; set; }
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		public void SetVertices(List<Vector3> v) => vertices = v.ToArray();
		public void SetTriangles(int[] t, int submesh) => triangles = t;
		public void SetTriangles(List<int> t, int submesh) => triangles = t.ToArray();
		public void SetUVs(int channel, List<Vector2> u) => uv = u.ToArray();
		public void SetColors(List<Color> c) => colors = c.ToArray();
		public void RecalculateNormals() { var n = new Vector3[vertices.Length]; for (int i = 0; i < n.Length; i++) n[i] = Vector3.back; normals = n; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = default; return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
		public void MarkDynamic() { }
	}

	public sealed class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
		public int fontSize { get; set; } = 16;
		public bool dynamic => true;
		public Material material { get; set; }
		public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };
		public static string[] GetOSInstalledFontNames() => new string[0];
	}

	public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

	public sealed class AudioClip : Object
	{
		float[] data = new float[0];
		// A blank clip (missing art) lasts one minute, the length of a short song: enough that music played once does not end at once.
		public int samples { get; private set; } = 60 * 44100;
		public int channels { get; private set; } = 1;
		public int frequency { get; private set; } = 44100;
		public float length => frequency > 0 ? (float)samples / frequency : 0f;
		public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
		public bool preloadAudioData => true;
		public bool LoadAudioData() => true;
		public bool UnloadAudioData() => true;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
		public bool GetData(float[] d, int offsetSamples) { Array.Copy(data, Math.Min(offsetSamples * channels, data.Length), d, 0, Math.Min(d.Length, Math.Max(0, data.Length - offsetSamples * channels))); return true; }
		public bool SetData(float[] d, int offsetSamples) { Array.Copy(d, 0, data, offsetSamples * channels, Math.Min(d.Length, Math.Max(0, data.Length - offsetSamples * channels))); return true; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
		public static ScriptableObject CreateInstance(string className)
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in asm.GetTypes())
					if (t.Name == className && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
			return null;
		}
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Serializer.NewInstance(type);
			Serializer.Prepare(so);
			Magic m = Magic.Of(type);
			Magic.Call(so, m.Awake);
			Magic.Call(so, m.OnEnable);
			return so;
		}
		public void SetDirty() { }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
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
			if (IsText(file)) return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllBytes(file), n) : null;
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

		public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
		public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			var r = new ResourceRequest { asset = Load(path, type) };
			r.Complete();
			return r;
		}
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
	}
}
