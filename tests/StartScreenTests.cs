/*
 * Tests the start screen. Each test builds it through Load and then drives its button handlers and
 * the static SoundManager and PlayerPrefs. Assertions read the main AudioSource through Speaker,
 * the music through its StartMusic tag, label texts, scene names, and the Google Play, share and
 * ad managers' state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests : GameTest
{
	MainCamStartScene start;

	public StartScreenTests ()
	{
		start = Load<MainCamStartScene> ("Start");
	}

	static AudioSource Music { get { return GameObject.FindGameObjectWithTag ("StartMusic").GetComponent<AudioSource> (); } }

	[Fact]
	public void SoundsPlayTheirClipsOnceAndFollowIsSound ()
	{
		Speaker.played.Clear ();
		foreach (string sound in new[] { "ButtonClick", "PushForward", "Jump", "Die", "Win", "Fail", "Reborn", "TrophyCollected", "DialogBox", "OnRailing" })
			typeof(SoundManager).GetMethod ("Play" + sound + "Sound").Invoke (null, null);
		SoundManager.EnteredRailingSound ();
		SoundManager s = Sounds;
		Assert.Equal (new[] { s.buttonClickSound, s.pushForwardSound, s.jumpSound, s.dieSound, s.winSound, s.failSound, s.rebornSound, s.trophyCollectSound, s.dialogBoxSound, s.onRailingSound, s.enteredRailing }, Speaker.played.ToArray ());

		SoundManager.PlayStarCollectedSound ();
		// The star clip plays at pitch 2, and 0.46 s later the pitch is back at 1.
		Assert.Equal (2f, Speaker.pitch);
		Assert.Same (s.starCollectSound, Speaker.played [^1]);
		Host.Run (0.46f);
		Assert.Equal (1f, Speaker.pitch);

		PlayerPrefs.SetInt ("IsSound", 0);
		// Turning IsSound off reaches the speaker volume one frame later.
		Host.RunFrames (1);
		Assert.Equal (0f, Speaker.volume);
	}

	[Fact]
	public void OpensWithCountsSoundAndOneMusic ()
	{
		Assert.Equal ("10", TextOf (start.heartPanel, 1));
		Assert.Equal ("0", TextOf (start.starPanel, 1));
		Assert.Same (start.soundOnImage, start.soundBtn.GetComponent<Image> ().sprite);
		Assert.Equal (0.8f, Music.volume);
		Assert.True (AdColony.IsV4VCAvailable (AllAdsManager.ADCOLONY_ZONE_ID));

		// Coming back with sound off: the second music object is removed, the kept one is silent.
		PlayerPrefs.SetInt ("IsSound", 0);
		PlayerPrefs.SetInt ("TotalLives", 4);
		// Load returns the new camera's component, so start is replaced with it for the checks
		// below.
		start = Load<MainCamStartScene> ("Start");
		Assert.Single (GameObject.FindGameObjectsWithTag ("StartMusic"));
		Assert.Equal (0f, Music.volume);
		Assert.Equal ("4", TextOf (start.heartPanel, 1));
		Assert.Same (start.soundOffImage, start.soundBtn.GetComponent<Image> ().sprite);
	}

	[Fact]
	public void SoundToggleFlipsIsSoundSpriteAndVolumes ()
	{
		start.SoundButtonClicked ();
		// Pressing scales the sound button to 0.25, and releasing sets it to 0.5 before the toggle
		// shows.
		Assert.Equal (0.25f, start.soundBtn.transform.localScale.x);
		start.SoundButtonReleased ();
		Host.RunFrames (1);
		Assert.Equal (0, PlayerPrefs.GetInt ("IsSound", 1));
		Assert.Same (start.soundOffImage, start.soundBtn.GetComponent<Image> ().sprite);
		Assert.Equal (0f, Music.volume);
		Assert.Equal (0f, Speaker.volume);
		Assert.Equal (0.5f, start.soundBtn.transform.localScale.x);

		start.SoundButtonClicked ();
		start.SoundButtonReleased ();
		Host.RunFrames (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("IsSound", 0));
		Assert.Equal (0.8f, Music.volume);
		Assert.Equal (1f, Speaker.volume);
	}

	[Fact]
	public void PlayFadesToWorldSelect ()
	{
		start.PlayButtonClicked ();
		start.PlayButtonReleased ();
		// 0.3 s after the release the scene is still Start; 0.6 s after it, World_Select is
		// loaded.
		Host.Run (0.3f);
		Assert.Equal ("Start", Scene);
		Host.Run (0.3f);
		Assert.Equal ("World_Select", Scene);
	}

	[Fact]
	public void LeaderboardSignsInThenShowsTheBoard ()
	{
		// The first press only signs in and records the past-connection flag; the second press
		// shows the leaderboard.
		start.LeaderboardButtonClicked ();
		start.LeaderboardButtonReleased ();
		Assert.Equal (1, PlayerPrefs.GetInt ("CoonectedToPlayServiceInPast", 0));
		Assert.Null (GooglePlayManager.Instance.shownLeaderboard);

		start.LeaderboardButtonClicked ();
		start.LeaderboardButtonReleased ();
		Assert.Equal ("leaderboard_skater_superstar", GooglePlayManager.Instance.shownLeaderboard);
	}

	[Fact]
	public void ShareSendsStarsLevelAndLinks ()
	{
		PlayerPrefs.SetInt ("TotalStars", 42);
		PlayerPrefs.SetInt ("CityCurrentLevel", 7);
		start.ShareButtonClicked ();
		start.ShareButtonReleased ();
		Assert.Contains ("collected 42 stars & completed 7 levels", AndroidSocialGate.lastShared);
		Assert.Contains ("Android = https://play.example/store/apps/details?id=com.example.skater", AndroidSocialGate.lastShared);
		Assert.Contains ("iOS = http://apps.example/app/id0000000000", AndroidSocialGate.lastShared);
	}

	[Fact]
	public void FreeHeartButtonPlaysTheVideoForOneHeart ()
	{
		start.FreeHeartButtonClicked ();
		start.FreeHeartButtonReleased ();
		// Lives default to 10 when unset, so one video heart gives 11. This shows in both the
		// start panel and the shop panel.
		Assert.Equal (11, PlayerPrefs.GetInt ("TotalLives", 10));
		Assert.Equal ("11", TextOf (start.heartPanel, 1));
		Assert.Equal ("11", TextOf (GameObject.FindGameObjectWithTag ("Shop").GetComponent<ShopManager> ().heartPanel, 1));
	}

	[Fact]
	public void FreeGiftOfferShowsOncePerVisitAndItsOkGivesAHeart ()
	{
		GameObject dialog = GameObject.Find ("DialogBox");
		Assert.Equal ("Free Gift", TextOf (dialog, 0));
		// The dialog's sound is the first clip played after loading.
		Assert.Same (Sounds.dialogBoxSound, Speaker.played [0]);
		dialog.GetComponent<DialogManager> ().OKButtonClicked ();
		Host.Run (0.5f);
		Assert.Equal (11, PlayerPrefs.GetInt ("TotalLives", 10));
		Assert.Null (GameObject.Find ("DialogBox"));

		// No offer once the ads are removed.
		PlayerPrefs.SetInt ("PdsRemoved", 1);
		Load<MainCamStartScene> ("Start");
		Assert.Null (GameObject.Find ("DialogBox"));
	}
}
