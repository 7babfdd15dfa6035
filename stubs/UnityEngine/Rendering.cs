// Stand-in for the Unity engine's rendering: renderers, materials, textures, lights and cameras keep
// what is set on them; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Gives a new shader carrying the asked name for any name, where Unity returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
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
		public void SetColor(string key, Color value) { props[key] = value; }
		public Color GetColor(string key) { return Get(key, Color.white); }
		public void SetFloat(string key, float value) { props[key] = value; }
		public void SetTexture(string key, Texture value) { props[key] = value; }
		public Texture GetTexture(string key) { return Get<Texture>(key, null); }
		public void SetTextureOffset(string key, Vector2 value) { props[key + "_Offset"] = value; }
		public Vector2 GetTextureOffset(string key) { return Get(key + "_Offset", Vector2.zero); }
	}

	public enum FilterMode { Point, Bilinear }

	public class Texture : Object
	{
		public virtual int width { get; set; } = 1;
		public virtual int height { get; set; } = 1;
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}
	public class Texture2D : Texture
	{
		public Texture2D() { }
	}
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public RenderTexture(RenderTextureDescriptor desc) { width = desc.width; height = desc.height; }
		public RenderTextureDescriptor descriptor { get { return new RenderTextureDescriptor(width, height); } }
		public bool Create() { return true; }
		public void Release() { }
	}
	public struct RenderTextureDescriptor
	{
		public int width, height;
		public RenderTextureDescriptor(int width, int height) { this.width = width; this.height = height; }
	}
	public class Sprite : Object { }
	public class Font : Object { }

	public static class Graphics
	{
		/// <summary>
		/// Does nothing, so dest keeps what it held, while Unity copies source into dest.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}

	public class Renderer : Component
	{
		Material[] mats = { new Material() };
		public bool enabled { get; set; } = true;
		internal override void AfterClone() { mats = mats.Select(m => m).ToArray(); }
		/// <summary>Unity gives each renderer its own copy of the shared material on first use of .material.</summary>
		bool own;
		public Material material
		{
			get { if (!own) { mats[0] = mats[0] == null ? new Material() : new Material(mats[0]); own = true; } return mats[0]; }
			set { mats[0] = value; own = true; }
		}
		public Material sharedMaterial { get { return mats[0]; } set { mats[0] = value; own = false; } }
		/// <summary>
		/// Hands out the renderer's own array, so writing into it changes the renderer; Unity
		/// returns a new array on each get.
		/// </summary>
		public Material[] materials { get { return mats; } set { mats = value; } }
		public Material[] sharedMaterials { get { return mats; } set { mats = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public bool updateWhenOffscreen { get; set; } }

	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		/// <summary>
		/// The setter ignores the value and the aspect always follows the screen, while in Unity
		/// setting it overrides the screen ratio.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } set { } }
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
			// Always projects as a perspective camera, even when orthographic is set, unlike
			// Unity.
			return new Vector3((l.x / (l.z * tan * aspect) + 1f) * Screen.width / 2f, (l.y / (l.z * tan) + 1f) * Screen.height / 2f, l.z);
		}
	}

	public class ParticleSystem : Component
	{
		public struct ShapeModule
		{
			internal ParticleSystem owner;
			public float radius { get { return owner.shapeRadius; } set { owner.shapeRadius = value; } }
		}
		internal float shapeRadius = 1f;
		public ShapeModule shape { get { return new ShapeModule { owner = this }; } }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// True only between Play and Stop; in Unity it stays true after Stop while particles are
		/// still alive.
		/// </summary>
		public bool IsAlive() { return isPlaying; }
	}
}
