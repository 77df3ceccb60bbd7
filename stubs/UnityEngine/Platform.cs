// Stand-in for Unity's Time, Input, Screen, Application, Resources, PlayerPrefs, Debug, yield instructions, enums and attributes: only what the project calls.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static bool[] mb = new bool[3], md = new bool[3], mu = new bool[3];
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Settable here, while Unity's Input.deviceOrientation is read-only and reports the
		/// device's real orientation.
		/// </summary>
		public static DeviceOrientation deviceOrientation { get; set; }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetMouseButtonDown(int b) { return md[b]; }
		public static bool GetMouseButtonUp(int b) { return mu[b]; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 960 by 640 that tests may change, unlike Unity, where Screen.width and
		/// Screen.height report the real window or display size.
		/// </summary>
		public static int width = 960, height = 640;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Application
	{
		/// <summary>
		/// A plain field with a fixed default that tests assign, unlike Unity, where
		/// Application.platform is read-only and names the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		/// <summary>
		/// Defaults to English and can be assigned, unlike Unity, where systemLanguage is read-only
		/// and comes from the operating system.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		/// <summary>
		/// One temporary folder per process id, unlike Unity, which places persistentDataPath in a
		/// fixed folder per user and application, so saved prefs here do not outlive the process
		/// id.
		/// </summary>
		static string data = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);
		/// <summary>Folder of the PlayerPrefs file.</summary>
		public static string persistentDataPath { get { return data; } }
		/// <summary>Destroys the scene's objects except those kept by DontDestroyOnLoad, runs the builder registered by Host.Scene, then sends OnLevelWasLoaded.
		/// Called by a script, it takes effect once that frame's scripts have run, as Unity's does; called by the host, at once.</summary>
		public static void LoadLevel(string name)
		{
			if (Host.inFrame) { Host.pending = name; return; }
			foreach (var g in Host.objects.ToArray()) if (!g.transform.p && !g.keep) Object.Destroy(g);
			loadedLevel = Host.scenes.FindIndex(s => s.Key == name);
			if (loadedLevel < 0) Debug.LogWarning("Level '" + name + "' has no builder (Host.Scene)");
			else Host.scenes[loadedLevel].Value();
			loadedLevelName = name;
			foreach (var g in Host.objects.ToArray()) if (g.Live) Host.Broadcast(g, "OnLevelWasLoaded", loadedLevel, true);
		}
		public static AsyncOperation LoadLevelAsync(string name) { var o = new AsyncOperation { level = name }; Host.loads.Add(o); return o; }
		/// <summary>Writes a blank (black) PNG of the screen size times superSize; nothing is rendered.</summary>
		public static void CaptureScreenshot(string path, int superSize = 0)
		{
			int s = Math.Max(1, superSize), w = Screen.width * s, h = Screen.height * s;
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true)) { var row = new byte[1 + 3 * w]; for (int y = 0; y < h; y++) z.Write(row, 0, row.Length); }
			var head = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(head, w); BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(4), h); head[8] = 8; head[9] = 2;
			var file = Path.GetFullPath(path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (var o = File.Create(file))
			{
				o.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				Chunk(o, "IHDR", head); Chunk(o, "IDAT", raw.ToArray()); Chunk(o, "IEND", new byte[0]);
			}
		}
		static void Chunk(Stream o, string type, byte[] d)
		{
			var b = new byte[d.Length + 4];
			for (int i = 0; i < 4; i++) b[i] = (byte)type[i];
			d.CopyTo(b, 4);
			var n = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(n, d.Length); o.Write(n, 0, 4); o.Write(b, 0, b.Length);
			uint c = ~0u;
			foreach (var x in b) { c ^= x; for (int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320u & (0u - (c & 1))); }
			BinaryPrimitives.WriteUInt32BigEndian(n, ~c); o.Write(n, 0, 4);
		}
	}

	public class TextAsset : Object { public string text = ""; }
	public static class Resources
	{
		/// <summary>A TextAsset from Resources/&lt;name&gt;.txt beside the binaries, else null.</summary>
		public static Object Load(string name)
		{
			var f = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt");
			return File.Exists(f) ? new TextAsset { name = Path.GetFileName(name), text = File.ReadAllText(f) } : null;
		}
	}

	/// <summary>Kept in memory; Save writes PlayerPrefs.txt in Application.persistentDataPath, read back lazily.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> d;
		static string F { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> D
		{
			get
			{
				if (d != null) return d;
				d = new Dictionary<string, object>();
				if (File.Exists(F))
					foreach (var p in File.ReadAllLines(F).Select(l => l.Split('\t')).Where(p => p.Length == 3))
					{
						var v = Uri.UnescapeDataString(p[2]);
						d[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return d;
			}
		}
		public static int GetInt(string k, int v = 0) { object o; return D.TryGetValue(k, out o) && o is int ? (int)o : v; }
		public static float GetFloat(string k, float v = 0) { object o; return D.TryGetValue(k, out o) && o is float ? (float)o : v; }
		public static string GetString(string k, string v = "") { object o; return D.TryGetValue(k, out o) && o is string ? (string)o : v; }
		public static void SetInt(string k, int v) { D[k] = v; }
		public static void SetFloat(string k, float v) { D[k] = v; }
		public static void SetString(string k, string v) { D[k] = v; }
		public static bool HasKey(string k) { return D.ContainsKey(k); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(F, D.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
		internal static void Wipe() { d = null; if (File.Exists(F)) File.Delete(F); }
	}

	/// <summary>Messages go to Host.Logs; errors and warnings also to standard error.</summary>
	public static class Debug
	{
		public static void Log(object m) { Host.Logs.Add(m + ""); }
		public static void LogWarning(object m) { Log(m); Console.Error.WriteLine("Warning: " + m); }
		public static void LogError(object m) { Log(m); Console.Error.WriteLine("Error: " + m); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
	public sealed class AsyncOperation : YieldInstruction { internal string level; public bool isDone { get; internal set; } }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<System.Collections.IEnumerator> st = new Stack<System.Collections.IEnumerator>();
		internal object wait;
		internal int frame;
		internal float until;
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type t) { m_Type0 = t; } }

	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32, A = 97, X = 120, KeypadEnter = 271, UpArrow = 273, F1 = 282, F2, F3, F4
	}
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew,
		Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown, Hungarian = Hugarian
	}
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
}
