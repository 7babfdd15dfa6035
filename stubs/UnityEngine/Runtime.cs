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
		public static float unscaledTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		/// <summary>Host side: the length of one frame.</summary>
		public static float captureDeltaTime { get; set; } = 1f / 60f;
		internal static bool inFixedTimeStep;
		internal static void BeginFrame()
		{
			frameCount++;
			deltaTime = captureDeltaTime * timeScale;
			time += deltaTime;
			unscaledTime += captureDeltaTime;
		}
		internal static void Reset() { deltaTime = 0; time = 0; unscaledTime = 0; frameCount = 0; timeScale = 1f; }
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>Host side: what the mouse, keyboard and pads supply.</summary>
		public static Vector3 mousePosition { get; set; }
		public static string[] joystickNames = new string[0];
		public static string[] GetJoystickNames() { return joystickNames; }
		/// <summary>Host side: whether a key of the keyboard is held.</summary>
		public static bool anyKey { get; set; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		internal static void Reset() { axes.Clear(); mousePosition = Vector3.zero; joystickNames = new string[0]; anyKey = false; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public enum CursorMode { Auto }
	public enum CursorLockMode { None, Locked }
	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
		/// <summary>
		/// Ignores its arguments, so the cursor's look never changes, unlike Unity.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { }
	}

	public enum LogType { Error, Warning, Log, Exception }

	public static class Application
	{
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-persistent");
		/// <summary>
		/// Does nothing, so the program keeps running, where a Unity player closes.
		/// </summary>
		public static void Quit() { }
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void Log(string message, string trace, LogType type) { logMessageReceived?.Invoke(message, trace, type); }
	}

	public static class Debug
	{
		/// <summary>
		/// Messages reach only the logMessageReceived listeners; nothing is written to a console or
		/// log file as Unity does.
		/// </summary>
		public static void Log(object message) { Application.Log(message?.ToString() ?? "Null", "", LogType.Log); }
		public static void LogWarning(object message) { Application.Log(message?.ToString() ?? "Null", "", LogType.Warning); }
		public static void LogError(object message) { Application.Log(message?.ToString() ?? "Null", "", LogType.Error); }
		public static void LogException(Exception e) { Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception); }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class AsyncOperation : YieldInstruction { }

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
	[AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
}

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		/// <summary>
		/// Only runs the constructor, so the type needs a public parameterless constructor and no
		/// Awake or OnEnable message is sent, as Unity would send.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}
}
