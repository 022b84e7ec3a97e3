// Stand-in for the Unity player itself: the host's part that the engine plays around the game's
// scripts. It runs frames (Start once before a behaviour's first Update, then Update, for active
// and enabled behaviours), fires Invoke calls and delayed Destroy calls when due in scaled time,
// builds a scene's objects through sceneBuilder when SceneManager.LoadScene names it, and resets
// everything between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		class Timer
		{
			public float due;
			public MonoBehaviour owner;
			public Action action;
		}

		static List<Timer> timers = new List<Timer> ();

		// Builds the objects of the scene that LoadScene names, as the scene file would hold them.
		public static Action<string> sceneBuilder;

		internal static void Schedule (float delay, MonoBehaviour owner, Action action)
		{
			timers.Add (new Timer { due = Time.time + delay, owner = owner, action = action });
		}

		public static void RunFrames (int count, float frameTime = 1f / 60f)
		{
			for (int frame = 0; frame < count; frame++) {
				Time.unscaledDeltaTime = frameTime;
				Time.unscaledTime += frameTime;
				Time.deltaTime = frameTime * Time.timeScale;
				Time.time += Time.deltaTime;

				MonoBehaviour[] behaviours = GameObject.all.ToArray ().SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToArray ();
				foreach (MonoBehaviour behaviour in behaviours) {
					if (Runs (behaviour) && !behaviour.started) {
						behaviour.started = true;
						behaviour.Call ("Start", null);
					}
				}
				foreach (MonoBehaviour behaviour in behaviours) {
					if (Runs (behaviour) && behaviour.started) behaviour.Call ("Update", null);
				}
				Timer next;
				while ((next = timers.Where (t => t.due <= Time.time).OrderBy (t => t.due).FirstOrDefault ()) != null) {
					timers.Remove (next);
					// An Invoke of a script destroyed since is dropped; a delayed Destroy has no owner.
					if ((object)next.owner == null || next.owner != null) next.action ();
				}
			}
		}

		// Runs frames of 1/60 s for the given time.
		public static void Run (float seconds)
		{
			RunFrames ((int)Math.Ceiling (seconds * 60f - 0.001f));
		}

		static bool Runs (MonoBehaviour behaviour)
		{
			return behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		// Drops every object, timer, preference and clock, for a test that starts afresh.
		public static void Reset ()
		{
			foreach (GameObject go in GameObject.all.ToArray ())
				go.DestroyTree ();
			timers.Clear ();
			PlayerPrefs.ints.Clear ();
			Time.timeScale = 1f;
			Time.time = Time.unscaledTime = 0f;
			Screen.width = 1920;
			Screen.height = 1080;
			SceneManager.activeScene = "";
			sceneBuilder = null;
			Application.openedURL = null;
		}
	}
}
