// Stand-in for the Unity engine: Time, Input, Screen, Cursor, Application, Debug, Resources and the attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float frameDeltaTime;
		/// <summary>Inside FixedUpdate it is the fixed step, as in Unity.</summary>
		public static float deltaTime { get { return inFixedTimeStep ? fixedDeltaTime : frameDeltaTime; } private set { frameDeltaTime = value; } }
		public static float time { get; private set; }
		public static float unscaledDeltaTime { get { return captureDeltaTime; } }
		public static float unscaledTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime { get { return time; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
		/// <summary>Host side: the length of one frame.</summary>
		public static float captureDeltaTime { get; set; } = 1f / 60f;
		internal static bool inFixedTimeStep;
		internal static float levelStart;
		internal static void BeginFrame()
		{
			frameCount++;
			deltaTime = captureDeltaTime * timeScale;
			time += deltaTime;
			unscaledTime += captureDeltaTime;
		}
		internal static void Reset() { deltaTime = 0; time = 0; unscaledTime = 0; frameCount = 0; timeScale = 1f; levelStart = 0; }
	}

	public enum KeyCode { None = 0, Space = 32, Escape = 27, Return = 13, Mouse0 = 323, Mouse1 = 324 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>Host side: what the mouse, keyboard and pads supply.</summary>
		public static Vector3 mousePosition { get; set; }
		public static string[] joystickNames = new string[0];
		public static string[] GetJoystickNames() { return joystickNames; }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return held.Count > 0; } }
		public static Vector2 mouseScrollDelta { get { return new Vector2(0, GetAxis("Mouse ScrollWheel")); } }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key); }
		public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return held.Contains(KeyCode.Mouse0 + button); }
		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		internal static void Reset() { held.Clear(); axes.Clear(); mousePosition = Vector3.zero; joystickNames = new string[0]; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
		public static bool fullScreen { get; set; }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum CursorMode { Auto, ForceSoftware }
	public enum CursorLockMode { None, Locked, Confined }
	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
		/// <summary>Host side: the texture last set, for a test to read.</summary>
		public static Texture2D current { get; private set; }
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { current = texture; }
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, WindowsEditor }
	public enum SystemLanguage { Japanese, English, ChineseTraditional, ChineseSimplified, Chinese, Unknown }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-persistent");
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Japanese;
		public static int targetFrameRate { get; set; }
		/// <summary>Host side: set once Quit was asked for.</summary>
		public static bool quitRequested { get; private set; }
		public static void Quit() { quitRequested = true; }
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void Log(string message, string trace, LogType type) { logMessageReceived?.Invoke(message, trace, type); }
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message?.ToString() ?? "Null", "", LogType.Log); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Application.Log(message?.ToString() ?? "Null", "", LogType.Warning); }
		public static void LogError(object message) { Application.Log(message?.ToString() ?? "Null", "", LogType.Error); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class ResourceRequest : YieldInstruction { public Object asset; }
	public class AsyncOperation : YieldInstruction { public bool isDone { get { return true; } } public float progress { get { return 1f; } } }

	public static class Resources
	{
		/// <summary>Host side: the folder that holds the game's Resources (src/Resources copied beside the build).</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path) { return Load(path, null); }
		/// <summary>A .txt file is a TextAsset; art isn't shipped, so anything else is a blank asset of the asked type,
		/// or for the untyped Load, of the type that the game's folder holds.</summary>
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(root, path + ".txt");
			if (File.Exists(file) && (type == null || type.IsAssignableFrom(typeof(TextAsset))))
				return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			if (type == typeof(TextAsset)) return null;
			if (type == null || type == typeof(Object))
			{
				string top = path.Split('/')[0];
				type = top == "Sound" ? typeof(AudioClip) : top == "2D" ? typeof(Texture2D) : top == "RT" || top == "Others" ? typeof(AnimationClip) : null;
				if (type == null) return null;
			}
			if (type == typeof(GameObject)) return null;
			var asset = (Object)Activator.CreateInstance(type, true);
			asset.name = Path.GetFileName(path);
			return asset;
		}
		public static void UnloadAsset(Object asset) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ImageEffectAllowedInSceneView : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
}

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}
}
