// Stand-in for Unity's UI (UnityEngine.UI), EventSystems, Events and SceneManagement: UI elements keep
// what is set on them; pointer events and clicks are sent by the host or a test; LoadScene ends the scene and raises
// sceneLoaded, where the host or a test builds the new scene's objects.
using System;

namespace UnityEngine
{
	public class Canvas : Behaviour { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	/// <summary>The listeners of an event (a button's click), run in the order they were added.</summary>
	public class UnityEvent
	{
		readonly System.Collections.Generic.List<UnityAction> listeners = new System.Collections.Generic.List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public enum VerticalWrapMode { Overflow }

	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}
	public class MaskableGraphic : Graphic { }
	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}
	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}
	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public VerticalWrapMode verticalOverflow { get; set; }
	}

	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public static ColorBlock defaultColorBlock
		{
			get { return new ColorBlock { normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f) }; }
		}
	}
	public class Selectable : Behaviour
	{
		public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
	}
	public class Button : Selectable, EventSystems.IPointerClickHandler
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		/// <summary>A click, as the EventSystem sends it: only an enabled button on an active object runs its listeners.</summary>
		public void OnPointerClick(EventSystems.PointerEventData eventData) { if (isActiveAndEnabled) onClick.Invoke(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }
	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() { return active; }
		/// <summary>As in Unity, the load completes at the end of the frame: the old scene ends, this one becomes
		/// active and sceneLoaded is raised for the host to build its objects.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
		/// <summary>Host side: makes `name` the active scene (the first scene at start-up).</summary>
		public static void SetActiveSceneName(string name) { active = new Scene { name = name }; }

		internal static void FinishLoad()
		{
			string name = Engine.pendingScene;
			Engine.pendingScene = null;
			Engine.UnloadScene();
			active = new Scene { name = name };
			Engine.BuildScene(() => sceneLoaded?.Invoke(active, LoadSceneMode.Single));
		}
		/// <summary>A new run of the player: no scene, and nobody listening for loads from the last run.</summary>
		internal static void Reset() { active = new Scene(); sceneLoaded = null; }
	}
}

namespace UnityEngine.PostProcessing
{
	public class BloomModel
	{
		public struct BloomSettings { public float threshold, softKnee; }
		public struct Settings { public BloomSettings bloom; }
		public Settings settings { get; set; }
	}
	public class ColorGradingModel
	{
		public struct BasicSettings { public float postExposure, saturation, contrast; }
		public struct Settings { public BasicSettings basic; }
		public Settings settings { get; set; } = new Settings { basic = new BasicSettings { saturation = 1f, contrast = 1f } };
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
