// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, the maths types,
// audio, 2D physics values, camera, screen, time, PlayerPrefs and logging. Plain: nothing is drawn,
// simulated or heard; values are kept, found and changed as the game's scripts expect. Host.cs
// plays the host's part (frames, timers, scene loads).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		internal bool keepOnLoad;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj == null) return;
			// Destroy with no delay takes the object out at once here, unlike Unity, which
			// destroys it after the current Update loop.
			if (t > 0f) Host.Schedule (t, null, () => Destroy (obj));
			else if (obj is GameObject) ((GameObject)obj).DestroyTree ();
			else if (obj is Component) ((Component)obj).Remove ();
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// Copies the object with its children and components; the copy is named "…(Clone)".
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy (null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			// Every object gets a RectTransform here, where Unity gives a plain Transform to
			// objects made this way.
			transform = new RectTransform ();
			Attach (transform);
			all.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// This stub only sets the flag, while Unity also calls OnEnable or OnDisable on the
			// object's scripts.
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// Awake and OnEnable are not called on the new component here, unlike Unity, which
			// calls them inside AddComponent on an active object.
			T component = new T ();
			Attach (component);
			// Unity's inspector leaves a script's public arrays empty, not null.
			foreach (FieldInfo field in typeof(T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				if (field.FieldType.IsArray && field.GetValue (component) == null)
					field.SetValue (component, Array.CreateInstance (field.FieldType.GetElementType (), 0));
			}
			return component;
		}

		void Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		// Calls the named method, private ones too, on every script of this object.
		public void SendMessage (string methodName, object value = null)
		{
			// A method that no script has is ignored here, while Unity's SendMessage logs an error
			// by default when there is no receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				behaviour.Call (methodName, value);
		}

		public static GameObject Find (string name)
		{
			return all.FirstOrDefault (go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// An undefined tag gives an empty array here, unlike Unity, which throws.
			return all.Where (go => go.activeInHierarchy && go.tag == tag).ToArray ();
		}

		internal void DestroyTree ()
		{
			for (int i = transform.childCount - 1; i >= 0; i--)
				transform.GetChild (i).gameObject.DestroyTree ();
			transform.SetParent (null);
			foreach (Component component in components)
				component.destroyed = true;
			destroyed = true;
			all.Remove (this);
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.SetParent (parent, false);
			RectTransform from = (RectTransform)transform;
			RectTransform to = (RectTransform)copy.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.localRotation = from.localRotation;
			to.sizeDelta = from.sizeDelta;
			// Each component is copied field by field, so a field pointing into the original's
			// hierarchy still points there in the copy, unlike Unity, which repoints such
			// references to the cloned objects.
			foreach (Component component in components.Skip (1))
				copy.Attach (component.Clone ());
			for (int i = 0; i < transform.childCount; i++)
				transform.GetChild (i).gameObject.Copy (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal void Remove ()
		{
			destroyed = true;
			gameObject.components.Remove (this);
		}

		internal Component Clone ()
		{
			Component copy = (Component)MemberwiseClone ();
			if (copy is MonoBehaviour) ((MonoBehaviour)copy).started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Host.Schedule (time, this, () => Call (methodName, null));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		internal void Call (string methodName, object value)
		{
			string key = GetType ().FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				for (Type type = GetType (); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods [key] = method;
			}
			if (method != null) method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			// The parent's position is added but its rotation and scale are left out, unlike
			// Unity, which applies them.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (parent != null) parent.children.Remove (this);
			parent = newParent;
			if (parent != null) parent.children.Add (this);
			if (worldPositionStays) position = world;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}

		public Vector3 anchoredPosition3D {
			get { return localPosition; }
			set { localPosition = value; }
		}

		/// <summary>
		/// Unity's rect is offset by the pivot, with x = -pivot.x × width; here it starts at 0, 0.
		/// </summary>
		public Rect rect { get { return new Rect (0f, 0f, sizeDelta.x, sizeDelta.y); } }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0f);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0f, 0f, 0f);

		public Vector3 (float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator / (Vector3 a, float d)
		{
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// Kept as Euler angles in degrees; nothing here composes rotations.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static readonly Quaternion identity = new Quaternion ();

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	// Keeps the clips it was asked to play, in order, instead of sounding them.
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
		}
	}

	public class Animator : Behaviour
	{
		public string lastTrigger;

		public void SetTrigger (string name)
		{
			lastTrigger = name;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		float fixedAspect;

		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}

		// The screen's width over its height, unless the host sets another.
		public float aspect {
			get { return fixedAspect > 0f ? fixedAspect : (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time, deltaTime, unscaledTime, unscaledDeltaTime;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			// Values stay in memory only; Unity's PlayerPrefs also keeps them on disk between
			// runs.
			ints [key] = value;
		}

		public static void DeleteKey (string key)
		{
			ints.Remove (key);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		// The last address that the game asked the device to open.
		public static string openedURL;

		public static void OpenURL (string url)
		{
			openedURL = url;
			Debug.Log ("Open URL: " + url);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}
}
