// Stand-in for Unity's rendering, camera, animation and audio types (nothing is drawn or heard; state is kept): only what the project calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[1];
		bool fixedBounds;
		Vector3 offset, fixedSize;
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		/// <summary>The renderer's material (one is made on first use when none was set); shared, not copied.</summary>
		public Material material { get { return sharedMaterial ?? (sharedMaterial = new Material(Shader.Find("Diffuse"))); } set { sharedMaterial = value; } }
		/// <summary>World box: the mesh's bounds (else a unit box) through the transform; a set value then follows the object's moves.</summary>
		public Bounds bounds
		{
			get
			{
				if (fixedBounds) return new Bounds(transform.position + offset, fixedSize);
				var f = GetComponent<MeshFilter>();
				var b = f && f.sharedMesh ? f.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
				return new Bounds(transform.TransformPoint(b.center), Vector3.Abs(Vector3.Scale(b.size, transform.lossyScale)));
			}
			set { fixedBounds = true; offset = value.center - transform.position; fixedSize = value.size; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}
	public class Mesh : Object { public Bounds bounds; }

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(Shader shader) { this.shader = shader; name = shader ? shader.name : ""; }
		public Material(string name) { this.name = name; }
		/// <summary>A colour never set reads as white, a shader's usual default.</summary>
		public Color GetColor(string n) { Color c; return colors.TryGetValue(n, out c) ? c : Color.white; }
		public void SetColor(string n, Color c) { colors[n] = c; }
	}
	public class Shader : Object
	{
		internal static Dictionary<string, Shader> all = new Dictionary<string, Shader>();
		Shader() { }
		public static Shader Find(string n) { Shader s; if (!all.TryGetValue(n, out s)) all[n] = s = new Shader { name = n }; return s; }
	}
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Camera : Behaviour
	{
		public float depth, orthographicSize = 5, fieldOfView = 60;
		public bool orthographic;
		/// <summary>The first live enabled camera tagged MainCamera, else the first live enabled camera.</summary>
		public static Camera main { get { var l = FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToList(); return l.FirstOrDefault(c => c.tag == "MainCamera") ?? l.FirstOrDefault(); } }
		float Half(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
		/// <summary>Camera at its position looking down +z; z of the screen point is the depth in front of it.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float h = Half(s.z), a = (float)Screen.width / Screen.height;
			var p = transform.position;
			return new Vector3(p.x + (s.x / Screen.width * 2 - 1) * h * a, p.y + (s.y / Screen.height * 2 - 1) * h, p.z + s.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward);
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1)) - transform.position);
		}
	}

	public class Animation : Behaviour
	{
		public bool Play(string clip) { return true; }
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
	}
	public class AudioListener : Behaviour { public static float volume = 1; }

	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
