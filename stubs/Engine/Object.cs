// Stand-in for the Unity engine: Object, GameObject, components, transforms, MonoBehaviour, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string _name = "";

		public string name
		{
			get { return this is Component c && (object)c.gameObject != null ? c.gameObject.name : _name; }
			set { if (this is Component c && (object)c.gameObject != null) c.gameObject.name = value; else _name = value; }
		}
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
		public override int GetHashCode() { return id; }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object o) { EngineHost.Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { EngineHost.Destroy(o, t); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			// The root of the object's hierarchy is kept here, even when a child is passed; Unity
			// applies DontDestroyOnLoad only to root objects and warns for others.
			if ((object)g != null) g.transform.root.gameObject.dontDestroy = true;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type t) { return EngineHost.FindAll(t).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return EngineHost.FindAll(typeof(T)).Cast<T>().ToArray(); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, Tuple.Create(position, rotation)); }
		internal virtual Object CloneAsset() { Object o = (Object)MemberwiseClone(); o.id = ++nextId; o.destroyed = false; o.name = name + "(Clone)"; return o; }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabledSelf = true;
		public bool enabled
		{
			get { return enabledSelf; }
			set { if (enabledSelf == value) return; enabledSelf = value; if (this is MonoBehaviour mb) EngineHost.Refresh(mb); }
		}
		internal bool isActiveAndEnabled { get { return enabledSelf && (object)go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, sentEnable;
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine); }
		public void Invoke(string method, float time) { EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = method, at = Time.time + time }); }
		public bool IsInvoking(string method) { return EngineHost.invokes.Exists(i => i.owner == this && i.method == method); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isAsset, dontDestroy, active = true;
		RectTransform tr;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			isAsset = EngineHost.buildingPrefab > 0;
			// Every new GameObject gets a RectTransform here. Unity gives it a plain Transform
			// until a UI component that requires a RectTransform is added, so a cast to
			// RectTransform can pass here and fail in Unity.
			tr = new RectTransform();
			tr.go = this;
			this.components.Add(tr);
			if (!isAsset) EngineHost.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !destroyed && ((object)tr.parentT == null || tr.parentT.go.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			EngineHost.RefreshTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			if (typeof(Transform).IsAssignableFrom(t)) return tr;
			foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			Component c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb && !isAsset) { EngineHost.behaviours.Add(mb); EngineHost.Refresh(mb); }
			return c;
		}

		public T GetComponent<T>() { foreach (Component c in components) if (c is T t && !c.destroyed) return t; return default(T); }
		public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		internal T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			foreach (GameObject g in tr.Walk())
				if (includeInactive || g.activeInHierarchy) list.AddRange(g.GetComponents<T>());
			return list.ToArray();
		}
		public T GetComponentInParent<T>()
		{
			// Inactive parents are searched too; Unity's GetComponentInParent without
			// includeInactive skips components on inactive GameObjects.
			for (Transform t = tr; (object)t != null; t = t.parentT) { T c = t.go.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
		internal void SendMessage(string method, object value = null)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = value != null ? EngineHost.FindMethod(c.GetType(), method, 1) ?? EngineHost.FindMethod(c.GetType(), method, 0) : EngineHost.FindMethod(c.GetType(), method, 0) ?? EngineHost.FindMethod(c.GetType(), method, 1);
				if (m == null) continue;
				found = true;
				EngineHost.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!found) Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject g in EngineHost.objects)
			{
				if (g.destroyed || !g.activeInHierarchy || g.name != path[path.Length - 1]) continue;
				Transform t = g.transform;
				bool ok = true;
				for (int i = path.Length - 2; i >= 0 && ok; i--) { t = t.parentT; ok = (object)t != null && t.name == path[i]; }
				if (ok && (!name.StartsWith("/") || (object)t.parentT == null)) return g;
			}
			return null;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 scale = Vector3.one;
		internal Vector2 size;

		public Transform parent { get { return parentT; } }
		public Transform root { get { Transform t = this; while ((object)t.parentT != null) t = t.parentT; return t; } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == parentT) return;
			Vector3 world = position;
			EngineHost.ChangeTree(go, () =>
			{
				if ((object)parentT != null) parentT.children.Remove(this);
				parentT = p;
				if ((object)p != null) p.children.Add(this);
			});
			if (worldPositionStays) position = world;
		}
		public int childCount { get { return children.Count; } }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
				if ((object)t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		internal void SetSiblingIndex(int i) { if ((object)parentT == null) return; parentT.children.Remove(this); parentT.children.Insert(Mathf.Clamp(i, 0, parentT.children.Count), this); }
		public void SetAsLastSibling() { if ((object)parentT != null) SetSiblingIndex(parentT.children.Count); }
		internal IEnumerable<GameObject> Walk() { yield return go; foreach (Transform c in children.ToList()) foreach (GameObject g in c.Walk()) yield return g; }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 position
		{
			// World position here is the parent's position plus the local one, with no parent
			// rotation or scale. For a child at local (1,0,0) under a parent at (5,0,0) with scale
			// 2, this gives (6,0,0), while Unity gives (7,0,0).
			get { return (object)parentT == null ? localPos : parentT.position + localPos; }
			set { localPos = (object)parentT == null ? value : value - parentT.position; }
		}
		internal Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		/// <summary>
		/// rotation returns the local rotation here, so eulerAngles is local too; in Unity both are
		/// world values that include the parents' rotations.
		/// </summary>
		public Quaternion rotation { get { return localRot; } set { localRot = value; } }
		public Vector3 eulerAngles { get { return localRot.eulerAngles; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
	}

	public sealed class RectTransform : Transform
	{
		/// <summary>
		/// anchoredPosition is just the local position here. In Unity it is the pivot's offset from
		/// the anchors, so the two differ unless the anchors sit at the parent's pivot.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector2 sizeDelta { get { return size; } set { size = value; } }
	}

	public class YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		internal abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitUntil : CustomYieldInstruction { Func<bool> f; public WaitUntil(Func<bool> predicate) { f = predicate; } internal override bool keepWaiting { get { return !f(); } } }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class PropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The Header, Tooltip and Range arguments are dropped here; Unity keeps them in public header,
	/// tooltip, min and max fields.
	/// </summary>
	public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
	public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0;
		public RequireComponent(Type t) { m_Type0 = t; }
	}
}
