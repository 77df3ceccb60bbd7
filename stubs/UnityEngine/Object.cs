// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour and Transform (no rotation): only what the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		string n = "";
		public virtual string name { get { return n; } set { n = value; } }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.dead; }
		public static bool operator ==(Object a, Object b) { bool x = a, y = b; return x && y ? ReferenceEquals(a, b) : x == y; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		internal Object Copy() { return (Object)MemberwiseClone(); }
		public static Object Instantiate(Object o) { return Host.Clone(o, null); }
		/// <summary>
		/// The rotation argument is ignored, unlike Unity, which applies it to the clone.
		/// </summary>
		public static Object Instantiate(Object o, Vector3 p, Quaternion r) { return Host.Clone(o, p); }
		/// <summary>
		/// Destroys at once, calling OnDestroy now, whereas Unity defers the destruction until
		/// after the current frame's updates.
		/// </summary>
		public static void Destroy(Object o) { Host.Kill(o); }
		public static void DontDestroyOnLoad(Object o) { (o as GameObject ?? ((Component)o).gameObject).keep = true; }
		public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type t)
		{
			var l = Host.objects.Where(g => g.Live).SelectMany(g => t.IsInstanceOfType(g) ? new Object[] { g } : g.comps.Where(t.IsInstanceOfType).Cast<Object>()).ToArray();
			var a = Array.CreateInstance(t, l.Length);
			l.CopyTo(a, 0);
			return (Object[])a;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool own = true, scene = true, keep;
		public string tag = "Untagged";
		public Transform transform;
		public GameObject gameObject { get { return this; } }
		public GameObject(string name) { this.name = name; transform = new Transform(); Attach(transform); Host.objects.Add(this); }
		internal void Attach(Component c) { c.go = this; comps.Add(c); }
		internal bool Live { get { return !dead && own && scene; } }
		internal List<GameObject> Tree() { var l = new List<GameObject> { this }; foreach (var t in transform.ch) l.AddRange(t.go.Tree()); return l; }
		public bool active { get { return own; } set { own = value; Host.Sync(this); } }
		public void SetActiveRecursively(bool v) { var l = Tree(); foreach (var g in l) g.own = v; foreach (var g in l) Host.Sync(g); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true)) if (!GetComponent(r.m_Type0)) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(t, true);
			Attach(c);
			Host.Sync(c);
			return c;
		}
		public Component GetComponent(Type t) { return comps.FirstOrDefault(t.IsInstanceOfType); }
		public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// This and GetComponentsInChildren also search inactive children, whereas Unity skips
		/// inactive objects unless asked to include them.
		/// </summary>
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return Tree().SelectMany(g => g.comps).OfType<T>().ToArray(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, on, started;
		internal bool Live { get { return !dead && go.Live; } }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public AudioSource audio { get { return go.audio; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool en = true;
		public bool enabled { get { return en; } set { en = value; Host.Sync(this); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator e) { return Host.Run(this, e); }
		public Coroutine StartCoroutine(string m, object v = null) { return Host.Run(this, Host.Call(this, m, v, v != null) as IEnumerator); }
		public void Invoke(string m, float t) { InvokeRepeating(m, t, -1); }
		public void InvokeRepeating(string m, float t, float rate) { Host.invokes.Add(new Host.Inv { m = this, n = m, at = Time.time + t, rate = rate, frame = Host.frame }); }
		public void CancelInvoke(string m) { Host.invokes.RemoveAll(i => i.m == this && i.n == m); }
	}

	public class Transform : Component
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Transform p;
		internal List<Transform> ch = new List<Transform>();
		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position { get { return p ? p.TransformPoint(lp) : lp; } set { lp = p ? p.InverseTransformPoint(value) : value; } }
		public Vector3 lossyScale { get { return p ? Vector3.Scale(p.lossyScale, ls) : ls; } }
		/// <summary>Kept but never applied: the stand-in has no rotation.</summary>
		public Quaternion rotation = Quaternion.identity;
		public Transform parent
		{
			get { return p; }
			set { Vector3 w = position, s = lossyScale; if (p) p.ch.Remove(this); p = value; if (p) p.ch.Add(this); position = w; ls = p ? Vector3.Div(s, p.lossyScale) : s; }
		}
		public Vector3 TransformPoint(Vector3 v) { var w = lp + Vector3.Scale(ls, v); return p ? p.TransformPoint(w) : w; }
		public Vector3 InverseTransformPoint(Vector3 w) { return Vector3.Div((p ? p.InverseTransformPoint(w) : w) - lp, ls); }
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (var s in path.Split('/')) if (!(t = t.ch.FirstOrDefault(c => c.name == s))) return null;
			return t;
		}
	}
}
