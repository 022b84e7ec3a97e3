// Stand-in for Unity's UI, event, scene and analytics modules (UnityEngine.UI,
// UnityEngine.EventSystems, UnityEngine.SceneManagement, UnityEngine.Analytics). Plain: texts,
// images and buttons keep their values; pointer events run a trigger's entries; a scene load is
// handed to the host (Host.sceneBuilder); analytics events are printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public int fontSize = 14;
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Shadow : Behaviour
	{
		public Vector2 effectDistance;
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerDown,
		PointerUp
	}

	public class BaseEventData
	{
	}

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent
		{
			List<Action<BaseEventData>> listeners = new List<Action<BaseEventData>> ();

			public void AddListener (Action<BaseEventData> call)
			{
				listeners.Add (call);
			}

			internal void Invoke (BaseEventData data)
			{
				foreach (Action<BaseEventData> call in listeners.ToArray ())
					call (data);
			}
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent ();
		}

		public List<Entry> triggers = new List<Entry> ();

		public void OnPointerDown (BaseEventData eventData)
		{
			Run (EventTriggerType.PointerDown, eventData);
		}

		public void OnPointerUp (BaseEventData eventData)
		{
			Run (EventTriggerType.PointerUp, eventData);
		}

		// A disabled trigger gets no events, as the event system skips it.
		void Run (EventTriggerType type, BaseEventData eventData)
		{
			if (!enabled) return;
			foreach (Entry entry in triggers.Where (e => e.eventID == type).ToArray ())
				entry.callback.Invoke (eventData);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static string activeScene = "";

		public static Scene GetActiveScene ()
		{
			return new Scene { name = activeScene };
		}

		// Drops every object not kept by DontDestroyOnLoad, names the scene active and lets the
		// host build its objects.
		public static void LoadScene (string sceneName)
		{
			foreach (GameObject go in GameObject.all.Where (o => o.transform.parent == null && !o.keepOnLoad).ToArray ())
				go.DestroyTree ();
			activeScene = sceneName;
			if (Host.sceneBuilder != null) Host.sceneBuilder (sceneName);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData = null)
		{
		}
	}
}
