// Stand-in for the Google Play Games plug-in: sign-in, leaderboards and achievements. Plain: Connect
// signs the player in and reports the result; submitted scores and unlocked achievements are kept;
// a leaderboard "shown" is remembered by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	protected static T instance;

	// Made on first use and kept across scene loads.
	public static T Instance {
		get {
			if (instance == null) {
				instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				DontDestroyOnLoad (instance);
			}
			return instance;
		}
	}
}

public enum GPConnectionState
{
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess { get; set; }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public static GPConnectionState State {
		get { return instance == null ? GPConnectionState.STATE_DISCONNECTED : instance.state; }
	}

	public void Connect ()
	{
		state = GPConnectionState.STATE_CONNECTED;
		if (ActionConnectionResultReceived != null) ActionConnectionResultReceived (new GooglePlayConnectionResult { IsSuccess = true });
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public string shownLeaderboard;
	public readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
	public readonly List<string> unlockedAchievements = new List<string> ();

	public void ShowLeaderBoard (string leaderboardId)
	{
		shownLeaderboard = leaderboardId;
	}

	public void SubmitScore (string leaderboardId, long score)
	{
		scores [leaderboardId] = score;
	}

	public void UnlockAchievement (string achievementId)
	{
		if (!unlockedAchievements.Contains (achievementId)) unlockedAchievements.Add (achievementId);
	}
}
