// Stand-in for smaller parts of the Unity engine (UnityEngine): PlayerPrefs (kept in a text file), Input (fed by the
// host), Application (LoadLevelAsync, OpenURL), AsyncOperation, WWW (a real HTTP GET), Debug, Renderer, Material,
// ParticleEmitter, AnimationCurve and the attributes HideInInspector and AddComponentMenu.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>Key/value store. With a file (PlayerPrefs.Load(path)) every Set/DeleteKey rewrites it at once: one key a
	/// line, "type TAB key TAB value" with type i, f or s, and backslash, tab, CR and LF escaped.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, (char type, string value)> store = new Dictionary<string, (char, string)>();
		static string file;
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		/// <summary>Opens the store kept in `path` (empty if the file is missing); null: in memory only, empty.</summary>
		public static void Load(string path)
		{
			file = path;
			store = new Dictionary<string, (char, string)>();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length == 3 && p[0].Length == 1) store[Unescape(p[1])] = (p[0][0], Unescape(p[2]));
			}
		}
		static void Save()
		{
			if (file == null) return;
			var sb = new StringBuilder();
			foreach (var kv in store) sb.Append(kv.Value.type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(dir);
			File.WriteAllText(file, sb.ToString());
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c);
			}
			return sb.ToString();
		}
		static void Set(string key, char type, string value) { store[key] = (type, value); Save(); }

		public static int GetInt(string key, int defaultValue = 0) { return store.TryGetValue(key, out var e) && e.type == 'i' ? int.Parse(e.value, Inv) : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return store.TryGetValue(key, out var e) && e.type == 'f' ? float.Parse(e.value, Inv) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return store.TryGetValue(key, out var e) && e.type == 's' ? e.value : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(Inv)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", Inv)); }
		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
		public static void DeleteKey(string key) { if (store.Remove(key)) Save(); }
	}

	/// <summary>The host feeds it: SetAxis("Horizontal", v) for steering, SetMouseButton(0, held) for the screen touch.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<int> held = new HashSet<int>();
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static bool GetMouseButton(int button) { return held.Contains(button); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetMouseButton(int button, bool isHeld) { if (isHeld) held.Add(button); else held.Remove(button); }
		internal static void Clear() { axes.Clear(); held.Clear(); }
	}

	public static class Application
	{
		/// <summary>The frame loop replaces the current scene with scene `index` at the end of this frame.</summary>
		public static AsyncOperation LoadLevelAsync(int index) { return EngineHost.RequestScene(index); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	/// <summary>An HTTP GET started at once on a background task (5 s timeout).</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		volatile bool done;
		string err, body;

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage r = await http.GetAsync(url))
					{
						body = await r.Content.ReadAsStringAsync();
						if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				catch (Exception e) { err = e.Message; }
				finally { done = true; }
			});
		}
		public bool isDone { get { return done; } }
		/// <summary>null on success (or while running); a message on failure or a non-2xx status.</summary>
		public string error { get { return done ? err : null; } }
		public string text { get { return done ? body ?? "" : ""; } }
		public float progress { get { return done ? 1f : 0f; } }
	}

	public static class Debug
	{
		/// <summary>One line on the console.</summary>
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture)); }
	}

	public class Renderer : Component
	{
		internal Material mat;
		/// <summary>This renderer's own material (made on first use; a copy of the object gets its own copy).</summary>
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public Vector2 mainTextureOffset { get; set; }
	}

	public class ParticleEmitter : Component
	{
		/// <summary>Particles are not simulated; nothing is drawn.</summary>
		public void Emit() { }
	}

	[Serializable] public class AnimationCurve { }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
