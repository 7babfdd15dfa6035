// Stand-in for the Unity engine's audio and animation: sources, clips, Animator and Animation keep their
// state (clip, volume, playing, parameters, current state); nothing is heard or played back.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		float startTime;
		bool playing, paused;
		float oneShotsEnd = -1f;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		/// <summary>A clip plays for its length unless it loops; as in Unity, a one-shot playing on the source counts too.</summary>
		public bool isPlaying
		{
			get
			{
				if (playing && !paused && !loop && clip != null && Time.time - startTime >= clip.length / Mathf.Max(pitch, 0.01f)) playing = false;
				return (playing || Time.time < oneShotsEnd - 1e-5f) && !paused && enabled;
			}
		}
		/// <summary>Host side: the clips given to PlayOneShot, for a test to read.</summary>
		public List<AudioClip> oneShots { get; private set; } = new List<AudioClip>();
		internal override void AfterClone() { oneShots = new List<AudioClip>(); }
		public void Play() { playing = clip != null; paused = false; startTime = Time.time; }
		public void PlayDelayed(float delay) { Play(); startTime += delay; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale)
		{
			if (c == null) return;
			oneShots.Add(c);
			oneShotsEnd = Mathf.Max(oneShotsEnd, Time.time + c.length / Mathf.Max(pitch, 0.01f));
		}
		public void Stop() { playing = false; paused = false; oneShotsEnd = -1f; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
	}

	public class AudioListener : Behaviour { }

	public enum WrapMode { Default = 0, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		List<AnimationEvent> events = new List<AnimationEvent>();
		internal override void AfterClone() { events = new List<AnimationEvent>(events); }
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	/// <summary>An event on a clip: the host or a test sends functionName as the engine would.</summary>
	public sealed class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
		public string stringParameter { get; set; }
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public string name { get; internal set; }
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}

	/// <summary>Legacy Animation: keeps its clips and what plays; a clip plays for its length unless it loops.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationState current;
		float startedAt;
		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }
		internal override void AfterClone() { states = states.Select(s => new AnimationState { clip = s.clip, name = s.name }).ToList(); current = null; }

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public void AddClip(AnimationClip c, string newName)
		{
			if (c == null) return;
			RemoveClip(newName);
			states.Add(new AnimationState { clip = c, name = newName });
		}
		public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); if (current != null && current.name == clipName) current = null; }
		/// <summary>Counts the default clip too, as Unity does.</summary>
		public int GetClipCount() { return states.Count + (clip != null && !states.Any(s => s.clip == clip) ? 1 : 0); }
		public bool Play() { return clip != null && Start(new AnimationState { clip = clip, name = clip.name }); }
		public bool Play(string name) { AnimationState s = this[name]; if (s == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; } return Start(s); }
		bool Start(AnimationState s) { current = s; startedAt = Time.time; return true; }
		public void Stop() { current = null; }
		public bool isPlaying
		{
			get
			{
				if (current == null) return false;
				WrapMode w = current.wrapMode != WrapMode.Default ? current.wrapMode : current.clip.wrapMode != WrapMode.Default ? current.clip.wrapMode : wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
				if ((Time.time - startedAt) * Mathf.Max(current.speed, 0.0001f) >= current.clip.length) current = null;
				return current != null;
			}
		}
		public bool IsPlaying(string name) { return isPlaying && current.name == name; }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
	}

	public struct AnimatorStateInfo
	{
		internal int hash;
		public int fullPathHash { get { return hash; } }
	}

	/// <summary>Keeps parameters and the base layer's current state; Play sets it (no state machine runs).</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state;
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		internal override void AfterClone() { parameters = new Dictionary<string, object>(parameters); }

		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public void SetTrigger(string name) { parameters[name] = "trigger"; }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		/// <summary>Host side: whether a trigger was set and not reset.</summary>
		public bool IsTriggerSet(string name) { return parameters.TryGetValue(name, out object v) && (v as string) == "trigger"; }

		public void Play(string stateName) { state = stateName; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			if (layer != 0 || state == null) return new AnimatorStateInfo();
			string full = state.Contains(".") ? state : "Base Layer." + state;
			return new AnimatorStateInfo { hash = StringToHash(full) };
		}

		/// <summary>CRC-32 of the name, as Unity's hash.</summary>
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Encoding.UTF8.GetBytes(name))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return unchecked((int)~crc);
		}
	}
}
