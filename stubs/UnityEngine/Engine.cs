// Stand-in for the Unity engine's player loop: the host side that runs frames. Not called by src/;
// the start (host/) and the tests build a scene's objects and call Step / Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string name, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static int deferAwake;
		static readonly List<GameObject> deferred = new List<GameObject>();
		static float fixedAccumulator;
		internal static string pendingScene;

		/// <summary>Raised at the end of each frame (device stand-ins clear their one-frame states here).</summary>
		public static event Action FrameEnded;
		/// <summary>Raised by Reset (device stand-ins let go of everything here).</summary>
		public static event Action Resetting;

		/// <summary>Destroys every object and clears the loop, as a new run of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Objects.ToList()) go.destroyed = true;
			Objects.Clear(); toStart.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); deferred.Clear();
			deferAwake = 0; fixedAccumulator = 0; pendingScene = null;
			Time.Reset();
			SceneManagement.SceneManager.Reset();
			Input.Reset();
			Resetting?.Invoke();
		}

		/// <summary>Builds a scene's objects: Awake and OnEnable run once all of them stand, as at a scene load.</summary>
		public static void BuildScene(Action build)
		{
			deferAwake++;
			try { build(); }
			finally
			{
				if (--deferAwake == 0)
				{
					List<GameObject> list = deferred.ToList();
					deferred.Clear();
					foreach (GameObject go in list) if (!go.destroyed) Activate(go);
				}
			}
		}

		/// <summary>Makes an object a prefab: an asset outside the scene that Instantiate copies; it never wakes.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				Objects.Remove(t.gameObject);
				deferred.Remove(t.gameObject);
			}
			return go;
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }
		public static void RunSeconds(float seconds) { Run(Mathf.CeilToInt(seconds / Time.captureDeltaTime)); }

		public static void Step()
		{
			Time.BeginFrame();
			foreach (MonoBehaviour b in toStart.ToList())
			{
				if (b.destroyed || b.started || !b.isActiveAndEnabled) continue;
				b.started = true;
				Message(b, "Start");
			}
			toStart.RemoveAll(b => b.destroyed || b.started);
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedTimeStep = true;
				Broadcast("FixedUpdate");
				Time.inFixedTimeStep = false;
				Resume(c => c.waitingOn is WaitForFixedUpdate);
			}
			Broadcast("Update");
			foreach (var inv in invokes.ToList())
			{
				if (!invokes.Contains(inv) || inv.at > Time.time + 1e-5f) continue;
				invokes.Remove(inv);
				if (inv.owner.destroyed) continue;
				if (inv.repeat >= 0) invokes.Add((inv.owner, inv.name, inv.at + Mathf.Max(inv.repeat, 1e-4f), inv.repeat));
				Call(inv.owner, inv.name, null, false, out _);
			}
			Resume(c => c.waitingOn == null && c.frame < Time.frameCount
				|| c.waitingOn is WaitForSeconds && c.resumeAt <= Time.time + 1e-5f
				|| c.waitingOn is Coroutine w && w.done);
			Broadcast("LateUpdate");
			Resume(c => c.waitingOn is WaitForEndOfFrame);
			foreach (var d in destroys.ToList())
			{
				if (d.at > Time.time + 1e-5f) continue;
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingScene != null) SceneManagement.SceneManager.FinishLoad();
			FrameEnded?.Invoke();
		}

		// ---- objects ----
		internal static void Register(GameObject go)
		{
			Objects.Add(go);
			if (deferAwake > 0) deferred.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour b && c.gameObject.activeInHierarchy && !(deferAwake > 0 && deferred.Contains(c.gameObject)))
				Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Message(b, "Awake"); }
			if (b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				Message(b, "OnEnable");
				if (!b.started && !toStart.Contains(b)) toStart.Add(b);
			}
		}

		static void Activate(GameObject root)
		{
			if (!root.activeInHierarchy) return;
			foreach (Transform t in root.transform.SelfAndDescendants().ToList())
				if (t.gameObject.activeInHierarchy)
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Wake(b);
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now || (deferAwake > 0 && deferred.Contains(go))) return;
			if (now) { Activate(go); return; }
			foreach (Transform t in go.transform.SelfAndDescendants().ToList())
			{
				if (t.gameObject != go && !t.gameObject.activeSelf) continue;
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					coroutines.RemoveAll(c => c.owner == b);
					if (b.enabledField && b.awoken) Message(b, "OnDisable");
				}
			}
		}

		internal static void EnabledChanged(Behaviour c)
		{
			if (!(c is MonoBehaviour b)) return;
			if (b.enabledField) Wake(b);
			else if (b.awoken) Message(b, "OnDisable");
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (destroys.Any(d => ReferenceEquals(d.obj, obj) && d.at <= Time.time + t)) return;
			destroys.Add((obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				bool active = go.activeInHierarchy;
				List<Transform> all = go.transform.SelfAndDescendants().Reverse().ToList();
				// As in Unity, the whole hierarchy is still reachable while its OnDestroy messages run.
				foreach (Transform t in all)
					foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c, active && t.gameObject.activeInHierarchy);
				foreach (Transform t in all)
				{
					foreach (Component c in t.gameObject.components) c.destroyed = true;
					t.gameObject.destroyed = true;
					Objects.Remove(t.gameObject);
				}
				go.transform.parentField?.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is Transform) return;
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		/// <summary>Sends OnDisable and OnDestroy and ends the behaviour's coroutines and invokes; the caller marks it destroyed.</summary>
		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour b)
			{
				coroutines.RemoveAll(x => x.owner == b);
				invokes.RemoveAll(x => x.owner == b);
				if (active && b.enabledField && b.awoken) Message(b, "OnDisable");
				if (b.awoken) Message(b, "OnDestroy");
			}
		}

		/// <summary>Ends the scene: every object not kept by DontDestroyOnLoad is destroyed.</summary>
		internal static void UnloadScene()
		{
			foreach (GameObject go in Objects.Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) DestroyNow(go);
			destroys.RemoveAll(d => d.obj.destroyed);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Transform parent)
		{
			if (original is GameObject go) return CloneTree(go, parent);
			if (original is Component comp)
			{
				int index = comp.gameObject.components.IndexOf(comp);
				return CloneTree(comp.gameObject, parent).components[index];
			}
			Object copy = original.CloneSelf();
			copy.name = original.name + "(Clone)";
			copy.AfterClone();
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			deferAwake++;
			try
			{
				root = CopyObject(original, map);
				root.name = original.name + "(Clone)";
				foreach (var pair in map.ToList())
					if (pair.Value is MonoBehaviour nb) CopyFields((MonoBehaviour)pair.Key, nb, map);
				if (parent != null) root.transform.SetParent(parent, false);
				else
				{
					root.transform.localPosition = original.transform.position;
					root.transform.localRotation = original.transform.rotation;
				}
			}
			finally { deferAwake--; }
			foreach (GameObject g in map.Values.OfType<GameObject>()) deferred.Remove(g);
			if (deferAwake > 0) deferred.Add(root); else Activate(root);
			return root;
		}

		static GameObject CopyObject(GameObject original, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.name);
			go.tag = original.tag; go.activeSelfField = original.activeSelfField;
			map[original] = go;
			Transform ot = original.transform, nt = go.transform;
			map[ot] = nt;
			nt.localPosition = ot.localPosition; nt.localRotation = ot.localRotation; nt.localScale = ot.localScale;
			foreach (Component c in original.components.Skip(1))
			{
				Component n;
				if (c is MonoBehaviour) n = (Component)Activator.CreateInstance(c.GetType());
				else { n = (Component)c.CloneSelf(); n.AfterClone(); }
				n.gameObject = go;
				if (n is Behaviour nb) nb.enabledField = ((Behaviour)c).enabledField;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in ot.children.ToList()) CopyObject(child.gameObject, map).transform.SetParent(nt, false);
			return go;
		}

		/// <summary>The fields Unity serializes on a script, its base scripts' included: public or [SerializeField].</summary>
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0)
						yield return f;
		}

		static void CopyFields(MonoBehaviour from, MonoBehaviour to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
			{
				object v = f.GetValue(from);
				if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
				else if (v is IList list && f.FieldType.IsArray)
				{
					var arr = (Array)((Array)list).Clone();
					for (int i = 0; i < arr.Length; i++) if (arr.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) arr.SetValue(m, i);
					v = arr;
				}
				else if (v is IList l && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
				{
					Type et = f.FieldType.GetGenericArguments()[0];
					if (et.IsGenericType && et.GetGenericTypeDefinition() == typeof(List<>)) continue;
					var nl = (IList)Activator.CreateInstance(f.FieldType);
					foreach (object e in l) nl.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
					v = nl;
				}
				f.SetValue(to, v);
			}
		}

		// ---- messages ----
		static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod));
			return methodCache[(type, name)] = list.ToArray();
		}

		/// <summary>Calls a method by name as SendMessage / Invoke do; exceptions are logged and the frame goes on.</summary>
		internal static object Call(MonoBehaviour target, string name, object value, bool hasArg, out bool found)
		{
			MethodInfo[] ms = Methods(target.GetType(), name);
			found = ms.Length > 0;
			if (!found) return null;
			MethodInfo m = hasArg ? ms.FirstOrDefault(x => x.GetParameters().Length == 1) ?? ms[0] : ms.FirstOrDefault(x => x.GetParameters().Length == 0) ?? ms[0];
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
			{
				if (!hasArg && !ps[0].HasDefaultValue) { Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name + ": it requires 1 parameter"); return null; }
				args[0] = hasArg ? value : ps[0].DefaultValue;
			}
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		internal static bool Send(GameObject go, string name, object value, bool hasArg)
		{
			bool any = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed) continue;
				Call(b, name, value, hasArg, out bool found);
				any |= found;
			}
			return any;
		}

		static void Message(MonoBehaviour b, string name)
		{
			object r = Call(b, name, null, false, out bool found);
			if (found && r is IEnumerator e && !b.destroyed) StartCoroutine(b, e);
		}

		static void Broadcast(string name)
		{
			foreach (GameObject go in Objects.ToList())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
					if (!b.destroyed && b.started && b.enabledField && go.activeInHierarchy) Call(b, name, null, false, out _);
			}
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat) { invokes.Add((b, name, Time.time + time, repeat)); }
		internal static void CancelInvoke(MonoBehaviour b, string name) { invokes.RemoveAll(i => i.owner == b && (name == null || i.name == name)); }
		internal static bool IsInvoking(MonoBehaviour b, string name) { return invokes.Any(i => i.owner == b && (name == null || i.name == name)); }

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, root = routine };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		static void Resume(Func<Coroutine, bool> ready)
		{
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && coroutines.Contains(c) && ready(c)) Advance(c);
		}

		static void Advance(Coroutine c)
		{
			while (true)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
				if (c.done) return;
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
					continue;
				}
				object y = top.Current;
				c.frame = Time.frameCount;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitingOn = y is YieldInstruction ? y : null;
				if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				return;
			}
		}
	}
}
