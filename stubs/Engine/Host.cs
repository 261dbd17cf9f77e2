// Stand-in for the Unity engine: the frame loop the host drives, messages, coroutines, cloning, Time, Input, Debug, PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static List<string> Logs = new List<string>();
		internal static string ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Tuple<Animator, string, float>> animEvents = new List<Tuple<Animator, string, float>>();
		internal static List<Tuple<Object, float>> pendingDestroy = new List<Tuple<Object, float>>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static int buildingPrefab, buildingScene, frame;
		internal static bool inFrame;
		internal static Touch? touch;

		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove(path); }
		public static GameObject GetPrefab(string path)
		{
			GameObject g;
			if (prefabs.TryGetValue(path, out g)) return g;
			Func<GameObject> b;
			if (!prefabBuilders.TryGetValue(path, out b)) return null;
			buildingPrefab++;
			try { g = b(); } finally { buildingPrefab--; }
			prefabs[path] = g;
			return g;
		}
		public static IEnumerable<GameObject> SceneRoots { get { return Roots().ToList(); } }
		internal static IEnumerable<GameObject> Roots() { return objects.Where(g => !g.destroyed && (object)g.transform.parentT == null); }

		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touch = new Touch { position = position, phase = phase };
		}
		public static void ClearTouch() { touch = null; }

		public static void Wait(float seconds) { for (int n = (int)Math.Round(seconds * 30f); n > 0; n--) Step(1f / 30f); }

		/// <summary>
		/// Each frame here sends only Start and Update to behaviours, then runs coroutines, invokes
		/// and delayed destroys; Unity also sends FixedUpdate and LateUpdate, which this loop never
		/// calls.
		/// </summary>
		public static void Step(float dt = 1f / 30f)
		{
			inFrame = true;
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> list = behaviours.ToList();
			foreach (MonoBehaviour mb in list)
				if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed)
				{
					mb.started = true;
					object r = Send(mb, "Start");
					if (r is IEnumerator e) StartRoutine(mb, e);
				}
			EventSystem.current.Process();
			foreach (MonoBehaviour mb in list) if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Send(mb, "Update");
			foreach (Coroutine c in routines.ToList())
				if (!c.done && c.frame < frame && Ready(c)) Advance(c);
			foreach (Invocation i in invokes.ToList())
			{
				if (i.at > Time.time || !invokes.Remove(i) || !i.owner) continue;
				MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
				if (m != null) Call(i.owner, m, null); else Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
			foreach (var ev in animEvents.ToList())
			{
				if (ev.Item3 > Time.time) continue;
				animEvents.Remove(ev);
				if (ev.Item1 && ev.Item1.gameObject.activeInHierarchy) ev.Item1.gameObject.SendMessage(ev.Item2);
			}
			foreach (var d in pendingDestroy.ToList()) if (d.Item2 > 0 && d.Item2 <= Time.time) { pendingDestroy.Remove(d); DestroyNow(d.Item1); }
			SceneManager.Progress();
			FlushDestroys();
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			routines.RemoveAll(c => c.done);
			inFrame = false;
		}

		public static void Reset()
		{
			foreach (GameObject g in objects) MarkDestroyed(g);
			foreach (GameObject g in prefabs.Values) MarkDestroyed(g);
			objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); animEvents.Clear(); pendingDestroy.Clear(); prefabs.Clear();
			SceneManager.ResetAll();
			PlayerPrefs.DeleteAll();
			Logs.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1; frame = 0;
			touch = null; buildingPrefab = buildingScene = 0; inFrame = false;
			EventSystem.Drop();
			Random.InitState(12345);
			Resources.ClearCache();
		}

		// ---- messages
		static Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			var key = Tuple.Create(type, name, args);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
			return methods[key] = m;
		}
		internal static object Send(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			return m == null ? null : Call(mb, m, args.Length == 0 ? null : args);
		}
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return null;
		}
		internal static void Guard(Action a) { try { a(); } catch (Exception e) { LogException(e); } }
		internal static void LogException(Exception e) { Logs.Add("ERROR: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		internal static void Refresh(MonoBehaviour mb)
		{
			GameObject g = mb.gameObject;
			if (mb.destroyed || g.isAsset) return;
			if (g.activeInHierarchy && !mb.awoken)
			{
				if (buildingScene > 0) return;
				mb.awoken = true;
				Send(mb, "Awake");
				if (mb.destroyed) return;
			}
			bool want = mb.awoken && mb.enabledSelf && g.activeInHierarchy;
			if (want != mb.sentEnable) { mb.sentEnable = want; Send(mb, want ? "OnEnable" : "OnDisable"); }
			if (!g.activeInHierarchy) StopRoutines(mb);
		}
		internal static void RefreshTree(GameObject root)
		{
			foreach (GameObject g in root.transform.Walk().ToList())
				foreach (Component c in g.components.ToList())
				{
					if (c is MonoBehaviour mb) Refresh(mb);
					else if (c is Animator a && buildingScene == 0) a.Refresh();
				}
		}
		internal static void ChangeTree(GameObject root, Action change) { change(); RefreshTree(root); }

		// ---- destroy
		internal static void Destroy(Object o, float t)
		{
			if ((object)o == null) return;
			// Called outside Step, a zero-delay Destroy takes effect at once here, while Unity
			// always defers it to the end of the current frame.
			if (t > 0) pendingDestroy.Add(Tuple.Create(o, Time.time + t));
			else if (inFrame) pendingDestroy.Add(Tuple.Create(o, 0f));
			else DestroyNow(o);
		}
		static void FlushDestroys()
		{
			foreach (var d in pendingDestroy.ToList()) if (d.Item2 == 0f) { pendingDestroy.Remove(d); DestroyNow(d.Item1); }
		}
		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			if (o is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			if (o is Component c)
			{
				if (c is MonoBehaviour mb) { if (mb.sentEnable) { mb.sentEnable = false; Send(mb, "OnDisable"); } if (mb.awoken) Send(mb, "OnDestroy"); StopRoutines(mb); }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (o is GameObject g)
			{
				List<GameObject> tree = g.transform.Walk().ToList();
				foreach (GameObject x in tree) foreach (Component k in x.components.ToList())
						if (k is MonoBehaviour mb && mb.sentEnable && !mb.destroyed) { mb.sentEnable = false; Send(mb, "OnDisable"); }
				foreach (GameObject x in tree) foreach (Component k in x.components.ToList())
						if (k is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
				Transform p = g.transform.parentT;
				if ((object)p != null) p.children.Remove(g.transform);
				foreach (GameObject x in tree) MarkDestroyed(x);
				return;
			}
			o.destroyed = true;
		}
		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour mb) StopRoutines(mb); }
			foreach (Transform t in g.transform.children) MarkDestroyed(t.go);
		}

		internal static IEnumerable<Object> FindAll(Type t)
		{
			foreach (GameObject g in objects.ToList())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (t.IsInstanceOfType(g)) yield return g;
				foreach (Component c in g.components.ToList()) if (t.IsInstanceOfType(c) && !c.destroyed) yield return c;
			}
		}

		// ---- coroutines
		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e)
		{
			if (e == null) return null;
			if (!mb.gameObject.activeInHierarchy && !mb.gameObject.isAsset)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = mb, routine = e };
			routines.Add(c);
			Advance(c);
			return c;
		}
		internal static void StopRoutines(MonoBehaviour mb) { foreach (Coroutine c in routines) if (c.owner == (object)mb) c.done = true; }
		static bool Ready(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; return false; }
			object w = c.wait;
			if (w is WaitForSeconds) return Time.time >= c.until;
			if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
			if (w is AsyncOperation op) return op.isDone;
			if (w is Coroutine k) return k.done;
			return true;
		}
		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				bool more = false;
				try { more = c.routine.MoveNext(); }
				catch (Exception e) { LogException(e); }
				if (!more) { c.done = true; foreach (Coroutine r in routines.ToList()) if (r.wait == (object)c && !r.done) Advance(r); return; }
				object w = c.routine.Current;
				c.frame = frame;
				if (w is IEnumerator ie && !(w is CustomYieldInstruction)) w = StartRoutine(c.owner, ie);
				c.wait = w;
				if (w is WaitForSeconds ws) c.until = Time.time + ws.seconds;
				if (w is Coroutine k && k.done) continue;
				return;
			}
		}
	}

	internal static class Cloner
	{
		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform) };

		internal static Object Clone(Object original, Transform parent, bool worldStays, Tuple<Vector3, Quaternion> place)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if ((object)src == null) return original.CloneAsset();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(src, map);
			root.name = src.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
			Transform rt = root.transform;
			if ((object)parent == null || worldStays) { rt.localPosition = src.transform.position; rt.localRotation = src.transform.rotation; }
			if ((object)parent != null) rt.SetParent(parent, worldStays);
			if (place != null) { rt.position = place.Item1; rt.rotation = place.Item2; }
			if (!root.isAsset) EngineHost.RefreshTree(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.active = src.active;
			map[src] = g;
			Transform st = src.transform, t = g.transform;
			map[st] = t;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale; t.size = st.size;
			RectTransform sr = (RectTransform)st, r = (RectTransform)t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component k = (Component)Activator.CreateInstance(c.GetType(), true);
				k.go = g;
				if (c is Behaviour b) ((Behaviour)k).enabledSelf = b.enabledSelf;
				g.components.Add(k);
				if (k is MonoBehaviour mb && !g.isAsset) EngineHost.behaviours.Add(mb);
				map[c] = k;
			}
			foreach (Transform ch in st.children)
			{
				GameObject cg = CopyTree(ch.go, map);
				cg.transform.parentT = t;
				t.children.Add(cg.transform);
			}
			return g;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false) || t.Assembly == typeof(Object).Assembly)) f.SetValue(dst, Value(f.GetValue(src), map));
		}

		internal static object Value(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is Events.UnityEventBase ev) return ev.CloneWith(d => Rebind(d, map));
			if (v is Delegate d) return Rebind(d, map);
			if (v is EventTrigger.Entry en) return new EventTrigger.Entry { eventID = en.eventID, callback = (Events.UnityAction)Rebind(en.callback, map) };
			if (v is Array a)
			{
				Array b = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) b.SetValue(Value(a.GetValue(i), map), i);
				return b;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(vt);
				bool refs = !vt.GetGenericArguments()[0].IsValueType;
				foreach (object x in (IList)v) l.Add(refs ? Value(x, map) : x);
				return l;
			}
			return v;
		}
		internal static Delegate Rebind(Delegate d, Dictionary<Object, Object> map)
		{
			if (d == null) return null;
			Delegate result = null;
			foreach (Delegate one in d.GetInvocationList())
			{
				Object m;
				Delegate nd = one.Target is Object o && map.TryGetValue(o, out m) ? Delegate.CreateDelegate(one.GetType(), m, one.Method) : one;
				result = Delegate.Combine(result, nd);
			}
			return result;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	/// <summary>
	/// TouchPhase lacks Stationary and Canceled, and Touch carries only a position and a phase,
	/// unlike Unity's, which also has fingerId, deltaPosition and more.
	/// </summary>
	public enum TouchPhase { Began, Moved, Ended }
	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}
	public static class Input
	{
		/// <summary>
		/// At most one touch exists here, so touchCount is 0 or 1; Unity reports every finger on
		/// the screen.
		/// </summary>
		public static int touchCount { get { return EngineHost.touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index != 0 || !EngineHost.touch.HasValue) throw new ArgumentException("Index out of bounds.");
			return EngineHost.touch.Value;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280 here; Unity returns the real screen or window height in pixels.
		/// </summary>
		public static int height { get { return 1280; } }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Logs.Add(Str(message)); }
		public static void LogWarning(object message) { EngineHost.Logs.Add("WARNING: " + Str(message)); }
		/// <summary>
		/// Internal in this stub, so game code cannot call it, while Unity's Debug.LogError is
		/// public.
		/// </summary>
		internal static void LogError(object message) { EngineHost.Logs.Add("ERROR: " + Str(message)); }
		static string Str(object m) { return m == null ? "Null" : m.ToString(); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and EngineHost.Reset clears them; Unity keeps PlayerPrefs on
		/// disk between runs. This stub also has no float getters, HasKey, DeleteKey or Save.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		internal static void DeleteAll() { values.Clear(); }
	}
}
