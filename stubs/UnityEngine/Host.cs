// Stand-in for the Unity engine's player loop (not Unity API): the host drives frames, input and scenes; messages, coroutines, invokes, triggers, cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class Inv { public MonoBehaviour m; public string n; public float at, rate; public int frame; }
		internal static List<GameObject> objects = new List<GameObject>(), prefabs = new List<GameObject>();
		internal static List<Coroutine> cos = new List<Coroutine>();
		internal static List<Inv> invokes = new List<Inv>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int frame;
		/// <summary>True while a frame's scripts run; a level loaded then waits in pending until they are done.</summary>
		internal static bool inFrame;
		internal static string pending;
		/// <summary>Every Debug message and caught script exception, oldest first.</summary>
		public static List<string> Logs = new List<string>();

		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			// A queued async load finishes whole at the start of the next Frame, unlike Unity,
			// which loads in the background over several frames.
			foreach (var op in loads.ToArray()) { loads.Remove(op); Application.LoadLevel(op.level); op.isDone = true; }
			inFrame = true;
			for (bool more = true; more; )
			{
				more = false;
				foreach (var c in Behaviours()) if (c.on && !c.started) { c.started = more = true; Call(c, "Start"); }
			}
			// Only Start and Update are sent each frame; unlike Unity, there is no FixedUpdate or
			// LateUpdate.
			foreach (var c in Behaviours().ToList()) if (c.on && c.started) Call(c, "Update");
			// Trigger messages come after Update here, whereas Unity delivers them in its physics
			// step before Update.
			Triggers();
			foreach (var co in cos.ToArray()) if (!co.done && co.frame < frame && Ready(co)) Step(co);
			cos.RemoveAll(c => c.done);
			foreach (var i in invokes.ToArray())
			{
				if (!i.m) invokes.Remove(i);
				else if (i.frame < frame && Time.time >= i.at && invokes.Contains(i)) { if (i.rate >= 0) i.at += i.rate; else invokes.Remove(i); Call(i.m, i.n); }
			}
			inFrame = false;
			Input.down.Clear();
			for (int b = 0; b < 3; b++) Input.md[b] = Input.mu[b] = false;
			if (pending != null) { var level = pending; pending = null; Application.LoadLevel(level); }
		}
		public static void Press(KeyCode k) { if (Input.held.Add(k)) Input.down.Add(k); }
		public static void Release(KeyCode k) { Input.held.Remove(k); }
		public static void MouseButton(int button, bool down)
		{
			if (Input.mb[button] != down) { if (down) Input.md[button] = true; else Input.mu[button] = true; }
			Input.mb[button] = down;
		}
		public static void MousePosition(Vector3 p) { Input.mousePosition = p; }
		/// <summary>Registers the builder that Application.LoadLevel(name) runs; its index is the registration order.</summary>
		public static void Scene(string name, Action build) { scenes.RemoveAll(s => s.Key == name); scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		/// <summary>Takes the object and its children out of the scene: a prefab for Instantiate.</summary>
		public static GameObject Prefab(GameObject g)
		{
			g.transform.parent = null;
			foreach (var x in g.Tree()) { x.scene = false; objects.Remove(x); prefabs.Add(x); Sync(x); }
			return g;
		}
		public static void Seed(int seed) { Random.seed = seed; }
		public static void Reset()
		{
			foreach (var g in objects.Concat(prefabs)) { g.dead = true; foreach (var c in g.comps) c.dead = true; }
			objects.Clear(); prefabs.Clear(); cos.Clear(); invokes.Clear(); loads.Clear(); scenes.Clear(); pairs.Clear(); Logs.Clear();
			frame = 0; inFrame = false; pending = null;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
			Input.held.Clear(); Input.down.Clear(); Input.mb = new bool[3]; Input.md = new bool[3]; Input.mu = new bool[3];
			Input.mousePosition = Vector3.zero; Input.deviceOrientation = DeviceOrientation.Unknown;
			Screen.width = 960; Screen.height = 640; Screen.orientation = ScreenOrientation.LandscapeLeft;
			Application.platform = RuntimePlatform.LinuxPlayer; Application.systemLanguage = SystemLanguage.English; Application.targetFrameRate = -1;
			Application.loadedLevelName = ""; Application.loadedLevel = -1;
			PlayerPrefs.Wipe(); AndroidJavaObject.calls.Clear(); Handheld.playedMovie = null; AudioListener.volume = 1; Shader.all.Clear(); Random.seed = 0;
		}

		static IEnumerable<MonoBehaviour> Behaviours() { return objects.ToArray().Where(g => g.Live).SelectMany(g => g.comps.ToArray()).OfType<MonoBehaviour>(); }
		internal static void Sync(GameObject g) { foreach (var c in g.comps.ToArray()) Sync(c); }
		/// <summary>Sends Awake on first going live, then OnEnable/OnDisable when live-and-enabled changes.</summary>
		internal static void Sync(Component c)
		{
			bool live = c.Live;
			if (live && !c.awoken) { c.awoken = true; Call(c, "Awake"); live = c.Live; }
			if (!live && c is MonoBehaviour m) StopCos(m);
			bool want = live && (!(c is Behaviour b) || b.enabled);
			if (want != c.on) { c.on = want; Call(c, want ? "OnEnable" : "OnDisable"); }
		}
		static MethodInfo Find(Type t, string n, int argc)
		{
			MethodInfo m;
			if (cache.TryGetValue((t, n, argc), out m)) return m;
			for (var x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(i => i.Name == n && i.GetParameters().Length == argc);
			return cache[(t, n, argc)] = m;
		}
		/// <summary>Calls the named method (1-arg form first when an argument is given); script exceptions are logged, as Unity does.</summary>
		internal static object Call(Component c, string n, object a = null, bool has = false)
		{
			var m = has ? Find(c.GetType(), n, 1) ?? Find(c.GetType(), n, 0) : Find(c.GetType(), n, 0);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { a }); }
			catch (Exception x) { Debug.LogError(x is TargetInvocationException ? x.InnerException : x); return null; }
		}
		internal static void Broadcast(GameObject g, string n, object a, bool has) { foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour && !c.dead) Call(c, n, a, has); }

		internal static Coroutine Run(MonoBehaviour m, IEnumerator e)
		{
			if (e == null) return null;
			var co = new Coroutine { owner = m };
			co.st.Push(e);
			cos.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCos(MonoBehaviour m) { foreach (var co in cos) if (co.owner == m) co.done = true; }
		static bool Ready(Coroutine co)
		{
			if (!co.owner.Live) { co.done = true; return false; }
			var w = co.wait;
			return w is WaitForSeconds ? Time.time >= co.until : w is AsyncOperation ? ((AsyncOperation)w).isDone : w is Coroutine ? ((Coroutine)w).done : true;
		}
		static void Step(Coroutine co)
		{
			co.frame = frame;
			try
			{
				while (co.st.Count > 0)
				{
					var e = co.st.Peek();
					if (!e.MoveNext()) { co.st.Pop(); continue; }
					co.wait = e.Current;
					if (co.wait is IEnumerator) { co.st.Push((IEnumerator)co.wait); continue; }
					if (co.wait is WaitForSeconds) co.until = Time.time + ((WaitForSeconds)co.wait).s;
					return;
				}
			}
			catch (Exception x) { Debug.LogError(x); }
			co.done = true;
		}

		static bool Ov(float a0, float a1, float b0, float b1) { return a0 < b1 && a1 > b0 || (a0 == a1 || b0 == b1) && a0 <= b1 && a1 >= b0; }
		/// <summary>Boxes overlap with positive depth on each axis (touching counts only for a flat box).</summary>
		internal static bool Overlap(Bounds a, Bounds b, bool y = true)
		{
			Vector3 i = a.min, j = a.max, k = b.min, l = b.max;
			return Ov(i.x, j.x, k.x, l.x) && Ov(i.z, j.z, k.z, l.z) && (!y || Ov(i.y, j.y, k.y, l.y));
		}
		internal static IEnumerable<Collider> Colliders() { return objects.Where(g => g.Live).SelectMany(g => g.comps).OfType<Collider>().Where(c => c.enabled); }
		static bool Ok(Collider c) { return c.enabled && c.Live; }
		/// <summary>Trigger messages need a moving body on one side: here the hero's CharacterController (or its children).</summary>
		static bool Body(Collider c) { for (var t = c.transform; t; t = t.parent) if (t.GetComponent<CharacterController>()) return true; return false; }
		/// <summary>
		/// Overlaps are tested on world axis-aligned boxes only, where Unity tests the real
		/// collider shapes.
		/// </summary>
		static void Triggers()
		{
			var cs = Colliders().ToList();
			var bs = cs.Select(c => c.bounds).ToList();
			var now = new List<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if ((cs[i].isTrigger || cs[j].isTrigger) && cs[i].go != cs[j].go && (Body(cs[i]) || Body(cs[j])) && Overlap(bs[i], bs[j])) now.Add((cs[i], cs[j]));
			var was = pairs;
			pairs = new HashSet<(Collider, Collider)>(now);
			foreach (var p in now) Fire(p, was.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in was) if (!pairs.Contains(p)) Fire(p, "OnTriggerExit");
		}
		static void Fire((Collider a, Collider b) p, string n) { if (Ok(p.a) && Ok(p.b)) { Broadcast(p.a.go, n, p.b, true); Broadcast(p.b.go, n, p.a, true); } }

		internal static void Kill(Object o)
		{
			if (!o || o is Transform) return;
			var g = o as GameObject;
			if (g != null)
			{
				if (g.transform.p) g.transform.p.ch.Remove(g.transform);
				var l = g.Tree();
				foreach (var x in l) x.scene = false;
				foreach (var x in l) Sync(x);
				foreach (var x in l) foreach (var c in x.comps.ToArray()) if (c.awoken) Call(c, "OnDestroy");
				foreach (var x in l) { x.dead = true; foreach (var c in x.comps) c.dead = true; objects.Remove(x); prefabs.Remove(x); }
			}
			else if (o is Component)
			{
				var c = (Component)o;
				c.dead = true;
				Sync(c);
				if (c.awoken) Call(c, "OnDestroy");
				c.go.comps.Remove(c);
			}
			else o.dead = true;
		}

		/// <summary>Instantiate: deep copy of the object's hierarchy, references inside it re-pointed to the copy.</summary>
		internal static Object Clone(Object o, Vector3? pos)
		{
			var g = o as GameObject ?? (o is Component ? ((Component)o).go : null);
			if (g == null) { var k = o.Copy(); k.name = o.name + "(Clone)"; return k; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = Dup(g, map);
			root.name = g.name + "(Clone)";
			root.transform.lp = pos ?? g.transform.position;
			foreach (var kv in map.ToArray()) if (kv.Key is Component && !(kv.Key is Transform)) Fill(kv.Key, kv.Value, typeof(Component), map);
			foreach (var x in root.Tree()) Sync(x);
			return (Object)map[o];
		}
		static GameObject Dup(GameObject g, Dictionary<object, object> map)
		{
			var n = new GameObject(g.name) { own = g.own, tag = g.tag };
			map[g] = n; map[g.transform] = n.transform;
			n.transform.lp = g.transform.lp; n.transform.ls = g.transform.ls;
			foreach (var c in g.comps) if (!(c is Transform)) { var d = (Component)Activator.CreateInstance(c.GetType(), true); n.Attach(d); map[c] = d; }
			foreach (var t in g.transform.ch) { var k = Dup(t.go, map); k.transform.p = n.transform; n.transform.ch.Add(k.transform); }
			return n;
		}
		/// <summary>
		/// Copies every instance field, private and unserialized ones included, whereas Unity's
		/// Instantiate copies only serialized fields.
		/// </summary>
		static void Fill(object s, object d, Type stop, Dictionary<object, object> map)
		{
			for (var t = s.GetType(); t != stop && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(d, Map(f.GetValue(s), map));
		}
		static object Map(object v, Dictionary<object, object> map)
		{
			object r;
			if (v == null || v is string || v is Object && !map.TryGetValue(v, out r)) return v;
			if (map.TryGetValue(v, out r)) return r;
			var t = v.GetType();
			if (v is Array) { var a = (Array)((Array)v).Clone(); for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), map), i); return a; }
			if (v is IList && t.IsGenericType) { var l = (IList)Activator.CreateInstance(t); foreach (var x in (IList)v) l.Add(Map(x, map)); return l; }
			if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly) { var n = RuntimeHelpers.GetUninitializedObject(t); map[v] = n; Fill(v, n, null, map); return n; }
			return v;
		}
	}
}
