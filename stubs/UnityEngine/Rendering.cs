// Stand-in for the Unity engine's rendering: renderers, materials, textures, lights and cameras keep
// what is set on them; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name) { return Animator.StringToHash(name); }
	}

	public class Material : Object
	{
		Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; props = new Dictionary<string, object>(source.props); name = source.name; }
		internal Material() { }
		internal override void AfterClone() { props = new Dictionary<string, object>(props); }
		T Get<T>(string key, T fallback) { return props.TryGetValue(key, out object v) && v is T t ? t : fallback; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return Get("_MainTex_ST", Vector2.one); } set { props["_MainTex_ST"] = value; } }
		public int renderQueue { get; set; } = 2000;
		public void SetColor(string key, Color value) { props[key] = value; }
		public Color GetColor(string key) { return Get(key, Color.white); }
		public void SetFloat(string key, float value) { props[key] = value; }
		public float GetFloat(string key) { return Get(key, 0f); }
		public void SetInt(string key, int value) { props[key] = (float)value; }
		public int GetInt(string key) { return (int)GetFloat(key); }
		public void SetVector(string key, Vector4 value) { props[key] = value; }
		public void SetTexture(string key, Texture value) { props[key] = value; }
		public Texture GetTexture(string key) { return Get<Texture>(key, null); }
		public void SetTextureOffset(string key, Vector2 value) { props[key + "_Offset"] = value; }
		public Vector2 GetTextureOffset(string key) { return Get(key + "_Offset", Vector2.zero); }
		public bool HasProperty(string key) { return props.ContainsKey(key); }
		public void EnableKeyword(string k) { props["#" + k] = true; }
		public void DisableKeyword(string k) { props.Remove("#" + k); }
	}

	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		public virtual int width { get; set; } = 1;
		public virtual int height { get; set; } = 1;
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
	}
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public RenderTexture(RenderTextureDescriptor desc) { width = desc.width; height = desc.height; }
		public RenderTextureDescriptor descriptor { get { return new RenderTextureDescriptor(width, height); } }
		public static RenderTexture GetTemporary(int width, int height, int depth = 0) { return new RenderTexture(width, height, depth); }
		public static RenderTexture GetTemporary(int width, int height, int depth, RenderTextureFormat format) { return new RenderTexture(width, height, depth); }
		public static void ReleaseTemporary(RenderTexture t) { }
		public static RenderTexture active { get; set; }
		public bool Create() { return true; }
		public void Release() { }
	}
	public enum RenderTextureFormat { Default, ARGB32 }
	public struct RenderTextureDescriptor
	{
		public int width, height;
		public RenderTextureDescriptor(int width, int height) { this.width = width; this.height = height; }
	}
	public class Sprite : Object
	{
		public Texture2D texture { get; set; }
		public Rect rect { get; set; }
	}
	public class Font : Object { }
	public class Mesh : Object { }

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static Color ambientLight { get; set; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
		public static int antiAliasing { get; set; }
	}

	public class Renderer : Component
	{
		Material[] mats = { new Material() };
		public bool enabled { get; set; } = true;
		public bool isVisible { get; set; } = true;
		internal override void AfterClone() { mats = mats.Select(m => m).ToArray(); }
		/// <summary>Unity gives each renderer its own copy of the shared material on first use of .material.</summary>
		bool own;
		public Material material
		{
			get { if (!own) { mats[0] = mats[0] == null ? new Material() : new Material(mats[0]); own = true; } return mats[0]; }
			set { mats[0] = value; own = true; }
		}
		public Material sharedMaterial { get { return mats[0]; } set { mats[0] = value; own = false; } }
		public Material[] materials { get { return mats; } set { mats = value; } }
		public Material[] sharedMaterials { get { return mats; } set { mats = value; } }
		public bool receiveShadows { get; set; }
		public int sortingOrder { get; set; }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } public bool updateWhenOffscreen { get; set; } }
	public class LineRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; }
	public class MeshFilter : Component { public Mesh mesh { get; set; } public Mesh sharedMesh { get; set; } }

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightType type { get; set; } = LightType.Point;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public Color backgroundColor { get; set; }
		public RenderTexture targetTexture { get; set; }
		public int cullingMask { get; set; } = -1;
		public float aspect { get { return (float)Screen.width / Screen.height; } set { } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public static Camera main
		{
			get { return Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		/// <summary>A ray from the camera through a screen point (pixels, origin bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float nx = 2f * pos.x / Screen.width - 1f, ny = 2f * pos.y / Screen.height - 1f;
			if (orthographic)
				return new Ray(transform.position + transform.right * nx * orthographicSize * aspect + transform.up * ny * orthographicSize, transform.forward);
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 dir = transform.forward + transform.right * nx * tan * aspect + transform.up * ny * tan;
			return new Ray(transform.position, dir);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (l.z == 0) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			return new Vector3((l.x / (l.z * tan * aspect) + 1f) * Screen.width / 2f, (l.y / (l.z * tan) + 1f) * Screen.height / 2f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p) { return transform.TransformPoint(new Vector3((p.x * 2 - 1) * p.z, (p.y * 2 - 1) * p.z, p.z)); }
	}

	public class ParticleSystem : Component
	{
		public struct ShapeModule
		{
			internal ParticleSystem owner;
			public float radius { get { return owner.shapeRadius; } set { owner.shapeRadius = value; } }
			public float angle { get { return owner.shapeAngle; } set { owner.shapeAngle = value; } }
			public bool enabled { get { return true; } set { } }
		}
		public struct MainModule
		{
			internal ParticleSystem owner;
			public bool loop { get { return owner.looping; } set { owner.looping = value; } }
		}
		public struct EmissionModule
		{
			internal ParticleSystem owner;
			public bool enabled { get { return owner.emitting; } set { owner.emitting = value; } }
		}
		internal float shapeRadius = 1f, shapeAngle = 25f;
		internal bool looping = true, emitting = true;
		public ShapeModule shape { get { return new ShapeModule { owner = this }; } }
		public MainModule main { get { return new MainModule { owner = this }; } }
		public EmissionModule emission { get { return new EmissionModule { owner = this }; } }
		public bool isPlaying { get; private set; }
		public bool isStopped { get { return !isPlaying; } }
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void Clear() { }
		public bool IsAlive() { return isPlaying; }
		public void Emit(int count) { }
	}
}
