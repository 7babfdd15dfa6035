// Stand-in for Unity's UI (UnityEngine.UI), EventSystems, Events and SceneManagement: UI elements keep
// what is set on them; pointer events are sent by the host or a test; LoadScene ends the scene and raises
// sceneLoaded, where the host or a test builds the new scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public Camera worldCamera { get; set; }
	}
	public class CanvasGroup : Component
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveListener(UnityAction call) { calls.Remove(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
	}
}

namespace UnityEngine.UI
{
	public enum VerticalWrapMode { Truncate, Overflow }
	public enum HorizontalWrapMode { Wrap, Overflow }

	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public bool raycastTarget { get; set; } = true;
		public Material material { get; set; }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color = new Color(color.r, color.g, color.b, alpha); }
	}
	public class MaskableGraphic : Graphic { }
	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite { get; set; }
		public Type type { get; set; }
		public float fillAmount { get; set; } = 1f;
	}
	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
		public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
	}
	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public float lineSpacing { get; set; } = 1f;
		public VerticalWrapMode verticalOverflow { get; set; }
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public TextAnchor alignment { get; set; }
	}

	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		public Color selectedColor { get; set; }
		public Color disabledColor { get; set; }
		public float colorMultiplier { get; set; }
		public float fadeDuration { get; set; }
		public static ColorBlock defaultColorBlock
		{
			get { return new ColorBlock { normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f), pressedColor = new Color(0.78f, 0.78f, 0.78f), selectedColor = new Color(0.96f, 0.96f, 0.96f), disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1f, fadeDuration = 0.1f }; }
		}
	}
	public class Selectable : Behaviour
	{
		public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
		public bool interactable { get; set; } = true;
		public Graphic targetGraphic { get; set; }
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public void Select() { }
	}
	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
}

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left, Right, Middle }
		public Vector2 position { get; set; }
		public InputButton button { get; set; }
		public GameObject pointerEnter { get; set; }
		public GameObject pointerPress { get; set; }
	}
	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public class EventSystem : Behaviour
	{
		public static EventSystem current { get; set; }
		/// <summary>Host side: whether the pointer is over a UI element.</summary>
		public bool pointerOverGameObject { get; set; }
		public bool IsPointerOverGameObject() { return pointerOverGameObject; }
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject go) { currentSelectedGameObject = go; }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool isLoaded { get { return name != null; } }
		public bool IsValid() { return name != null; }
	}

	public static class SceneManager
	{
		static Scene active;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static Scene GetActiveScene() { return active; }
		/// <summary>As in Unity, the load completes at the end of the frame: the old scene ends, this one becomes
		/// active and sceneLoaded is raised for the host to build its objects.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
		/// <summary>Host side: makes `name` the active scene (the first scene at start-up).</summary>
		public static void SetActiveSceneName(string name) { active = new Scene { name = name }; }

		internal static void FinishLoad()
		{
			string name = Engine.pendingScene;
			Engine.pendingScene = null;
			Scene old = active;
			Engine.UnloadScene();
			sceneUnloaded?.Invoke(old);
			active = new Scene { name = name };
			Time.levelStart = Time.time;
			Engine.BuildScene(() => sceneLoaded?.Invoke(active, LoadSceneMode.Single));
		}
		/// <summary>A new run of the player: no scene, and nobody listening for loads from the last run.</summary>
		internal static void Reset() { active = new Scene(); sceneLoaded = null; sceneUnloaded = null; }
	}
}

namespace UnityEngine.PostProcessing
{
	public class BloomModel
	{
		public struct BloomSettings { public float intensity, threshold, softKnee, radius; public bool antiFlicker; }
		public struct Settings { public BloomSettings bloom; }
		public Settings settings { get; set; }
		public bool enabled { get; set; } = true;
	}
	public class ColorGradingModel
	{
		public struct BasicSettings { public float postExposure, temperature, tint, hueShift, saturation, contrast; }
		public struct Settings { public BasicSettings basic; }
		public Settings settings { get; set; } = new Settings { basic = new BasicSettings { saturation = 1f, contrast = 1f } };
		public bool enabled { get; set; } = true;
	}
	public class PostProcessingProfile : ScriptableObject
	{
		public BloomModel bloom = new BloomModel();
		public ColorGradingModel colorGrading = new ColorGradingModel();
	}
	public class PostProcessingBehaviour : MonoBehaviour
	{
		public PostProcessingProfile profile;
	}
}
