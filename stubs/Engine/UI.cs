// Stand-in for the Unity engine: UnityEvents, the UI components, and the EventSystem that turns the host's touch into pointer events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public abstract class UnityEventBase
	{
		internal List<Delegate> calls = new List<Delegate>();
		internal UnityEventBase CloneWith(Func<Delegate, Delegate> rebind)
		{
			UnityEventBase e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
			e.calls = calls.Select(rebind).ToList();
			return e;
		}
	}
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction a in calls.ToList()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public Material material { get; set; }
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}
	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}
	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}
	public class Selectable : MonoBehaviour
	{
	}
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Toggle : Selectable
	{
		bool on = true;
		public bool isOn { get { return on; } set { on = value; } }
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { PointerDown, PointerUp, PointerClick, BeginDrag }

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
		public Vector2 position { get; set; }
	}
	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}

	public class EventTrigger : MonoBehaviour
	{
		internal class Entry { public EventTriggerType eventID; public UnityAction callback; }
		internal List<Entry> entries = new List<Entry>();
		public void AddListener(EventTriggerType type, UnityAction action) { entries.Add(new Entry { eventID = type, callback = action }); }
		internal bool Handles(EventTriggerType t) { return entries.Any(e => e.eventID == t); }
	}

	public class EventSystem : MonoBehaviour
	{
		static EventSystem cur;
		public static EventSystem current
		{
			get
			{
				if (!cur)
				{
					EngineHost.buildingPrefab++;
					try { cur = new GameObject("EventSystem").AddComponent<EventSystem>(); } finally { EngineHost.buildingPrefab--; }
				}
				return cur;
			}
		}
		internal static void Drop() { cur = null; }

		GameObject selected, pressHit, pressTarget;
		bool pressing, dragging;
		Vector2 startPos;

		public GameObject currentSelectedGameObject { get { return selected ? selected : null; } }

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			foreach (GameObject g in Hits(eventData.position)) raycastResults.Add(new RaycastResult { gameObject = g });
		}

		internal static bool Hits(RectTransform rt, Vector2 p)
		{
			Vector2 s = rt.sizeDelta;
			for (Transform t = rt; (object)t != null; t = t.parentT) s = new Vector2(s.x * t.localScale.x, s.y * t.localScale.y);
			Vector3 c = rt.position;
			return s.x > 0 && s.y > 0 && Math.Abs(p.x - c.x) <= s.x / 2 && Math.Abs(p.y - c.y) <= s.y / 2;
		}
		static List<GameObject> Hits(Vector2 p)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in EngineHost.Roots().ToList())
				foreach (GameObject g in root.transform.Walk())
				{
					if (!g.activeInHierarchy || !Hits((RectTransform)g.transform, p)) continue;
					Graphic[] gs = g.GetComponents<Graphic>();
					if (gs.Length > 0 && !gs.Any(x => x.enabled && x.raycastTarget)) continue;
					list.Add(g);
				}
			list.Reverse();
			return list;
		}
		static IEnumerable<GameObject> Chain(GameObject g)
		{
			for (Transform t = (object)g == null ? null : g.transform; (object)t != null; t = t.parent) yield return t.gameObject;
		}
		static bool Pressable(GameObject g)
		{
			return g.GetComponents<EventTrigger>().Any(e => e.isActiveAndEnabled) || g.GetComponents<Selectable>().Any(s => s is Button || s is Toggle);
		}
		static bool Drags(GameObject g)
		{
			return g.GetComponents<EventTrigger>().Any(e => e.isActiveAndEnabled && e.Handles(EventTriggerType.BeginDrag));
		}
		static void Send(GameObject g, EventTriggerType type)
		{
			if (!g) return;
			foreach (EventTrigger et in g.GetComponents<EventTrigger>())
				if (et.isActiveAndEnabled)
					foreach (EventTrigger.Entry e in et.entries.ToList())
						if (e.eventID == type && e.callback != null) EngineHost.Guard(() => e.callback());
		}

		internal void Process()
		{
			if (!EngineHost.touch.HasValue) { pressing = dragging = false; return; }
			Touch t = EngineHost.touch.Value;
			Vector2 p = t.position;
			if (t.phase == TouchPhase.Began)
			{
				pressing = true; dragging = false;
				startPos = p;
				pressHit = Hits(p).FirstOrDefault();
				pressTarget = Chain(pressHit).FirstOrDefault(Pressable);
				selected = (object)pressTarget != null && pressTarget.GetComponent<Selectable>() != null ? pressTarget : null;
				Send(pressTarget, EventTriggerType.PointerDown);
				return;
			}
			if (!pressing) return;
			if (t.phase == TouchPhase.Moved)
			{
				if (!dragging && (p - startPos).magnitude > 10f)
				{
					dragging = true;
					Send(Chain(pressHit).FirstOrDefault(Drags), EventTriggerType.BeginDrag);
				}
				return;
			}
			pressing = false;
			Send(pressTarget, EventTriggerType.PointerUp);
			GameObject over = Hits(p).FirstOrDefault();
			if (dragging)
			{
				dragging = false;
				return;
			}
			if (!pressTarget || !Chain(over).Contains(pressTarget)) return;
			GameObject target = pressTarget;
			Send(target, EventTriggerType.PointerClick);
			Button b = target.GetComponent<Button>();
			if (b && b.isActiveAndEnabled) EngineHost.Guard(() => b.onClick.Invoke());
			Toggle tg = target.GetComponent<Toggle>();
			if (tg && tg.isActiveAndEnabled) EngineHost.Guard(() => tg.isOn = !tg.isOn);
		}
	}
}
