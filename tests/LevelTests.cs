/*
 * Plays city levels through MainCamPlayScreen's GUI and panels: collecting, tricks, pause, level
 * complete, level failed, save-me and skip. The constructor loads City_Level_3 fresh for each
 * test, and tests that need another level load it over that one. Lives are read from the
 * TotalLives preference, which falls back to 10, so every heart cost or reward shows up as a
 * change from 10. Delayed effects such as scene loads, dialogs and rewards are reached by running
 * Host time past them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Xunit;

public class LevelTests : GameTest
{
	MainCamPlayScreen play;

	public LevelTests ()
	{
		// Every test starts from a freshly loaded level 3, with three lives shown in its GUI.
		play = Load<MainCamPlayScreen> ("City_Level_3");
	}

	static GameObject Gui { get { return GameObject.Find ("GamePlay GUI"); } }

	static GameObject Player { get { return GameObject.FindGameObjectWithTag ("Player"); } }

	static int Lives { get { return PlayerPrefs.GetInt ("TotalLives", 10); } }

	void Collect (string thing)
	{
		// Sends the same message a 2D trigger contact would send, with the player's collider as
		// the other side.
		GameObject.Find (thing).SendMessage ("OnTriggerEnter2D", Player.GetComponent<BoxCollider2D> ());
	}

	/// <summary>
	/// The 0.6 s run lets anything the release starts on a delay, such as a scene change, finish
	/// before the test checks the result.
	/// </summary>
	void Press (Action clicked, Action released)
	{
		clicked ();
		released ();
		Host.Run (0.6f);
	}

	[Fact]
	public void LevelStartsWithGuiCheckpointsCountsAndName ()
	{
		Assert.Equal (30f, play.firstCheckPoint.transform.position.x);
		Assert.Equal (60f, play.secondCheckPoint.transform.position.x);
		// The red marks and the face marker share one mapping of 5.45 GUI units per world unit:
		// checkpoint 30 maps to -109 and checkpoint 60 maps to 54.5.
		Assert.Equal (-109f, play.firstRedMark.transform.localPosition.x, 3);
		Assert.Equal (54.5f, play.secondRedMark.transform.localPosition.x, 3);
		Assert.Equal (new[] { "X 0", "X 0", "X 3" }, new[] { play.curStarsText.text, play.curTrophiesText.text, play.curLivesText.text });
		Assert.Equal ("City", play.levelName);
		Assert.Equal (3, play.levelNumber);
		// The helper that reads the level name and number has removed itself by the time the level
		// has loaded.
		Assert.Null (play.GetComponent<GetNameNumberCamRatio> ());
		// The banner is a tenth of the 1080 screen: 72 of the GUI's 720.
		Assert.Equal (-72f, At (Gui, 0).transform.localPosition.y, 3);
		Assert.Equal (-72f, At (Gui, 6).transform.localPosition.y, 3);
		Assert.Equal (0f, At (Gui, 3).transform.localPosition.y);
	}

	[Fact]
	public void FaceMarkerAndScoreFollowThePlayer ()
	{
		Assert.Equal (0f, play.faceMarker.transform.localPosition.x, 3);
		Player.transform.position = new Vector3 (100f, 1f);
		play.AddScore (250);
		Host.RunFrames (1);
		// By the same mapping, player x 100 gives -109 + 70 × 5.45 = 272.5.
		Assert.Equal (272.5f, play.faceMarker.transform.localPosition.x, 3);
		Assert.Equal ("250\nLEVEL - 3", play.scoreText.text);
	}

	[Fact]
	public void StarsAndTrophiesCollectedByThePlayerOnly ()
	{
		// A collider that is not the player's collects nothing and leaves the score at 0.
		GameObject.Find ("Star").SendMessage ("OnTriggerEnter2D", new GameObject ("Rock").AddComponent<BoxCollider2D> ());
		Assert.Equal (0, play.currentScore);

		Collect ("Star");
		GameObject star = GameObject.Find ("Star");
		// The star's first child stays active, while the star's own sprite and collider are turned
		// off so it cannot be collected twice.
		Assert.True (At (star, 0).activeSelf);
		Assert.False (star.GetComponent<SpriteRenderer> ().enabled || star.GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal ("X 1", play.curStarsText.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalStars", 0));
		Assert.Equal (500, play.currentScore);
		Assert.Same (Sounds.starCollectSound, Speaker.played [^1]);
		Assert.Equal (2f, Speaker.pitch);

		Collect ("Trophy");
		Assert.False (GameObject.Find ("Trophy").GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal ("X 1", play.curTrophiesText.text);
		// The trophy adds 1000 on top of the star's 500.
		Assert.Equal (1500, play.currentScore);
		Assert.Same (Sounds.trophyCollectSound, Speaker.played [^1]);
	}

	[Fact]
	public void TricksShowTheirTextThenScore ()
	{
		Action[] tricks = { play.OlliePerformed, play.ShoveItPerformed, play.KickFlipPerformed, play.SlidePerformed };
		// These are running totals: the tricks add 300, 300, 300 and 500.
		int[] scores = { 300, 600, 900, 1400 };
		for (int i = 0; i < 4; i++) {
			tricks [i] ();
			GameObject text = At (Gui, 8, i);
			// Each trick text is still shown at 0.3 s and hidden by 0.65 s, and only then is its
			// score added.
			Assert.True (text.activeSelf);
			Host.Run (0.3f);
			Assert.True (text.activeSelf);
			Host.Run (0.35f);
			Assert.False (text.activeSelf);
			Assert.Equal (scores [i], play.currentScore);
		}
		// The slide text turns twice about z, which gives 720 degrees.
		Assert.Equal (new Vector3 (0f, 0f, 720f), At (Gui, 8, 3).transform.localRotation.eulerAngles);
		Assert.Contains (Sounds.onRailingSound, Speaker.played);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRunsItAgain ()
	{
		GameObject pauseButton = Node ("Pause");
		play.buttonsToDisableOnPause = new[] { pauseButton };
		play.PauseButton ();
		// Pausing stops scaled time at once, yet the panel still scales in over 0.6 s, so its
		// animation must run on unscaled time.
		Assert.Equal (0f, Time.timeScale);
		Assert.False (pauseButton.activeSelf);
		Host.Run (0.6f);
		Assert.True (play.pausePanel.activeSelf);
		Assert.Equal (1f, play.pausePanel.transform.localScale.x);

		play.PausePanelResumeButtonClicked ();
		play.PausePanelResumeButtonReleased ();
		Host.Run (0.3f);
		// Resume keeps time stopped while the panel closes, then sets the scale back to 1
		// somewhere between 0.3 and 0.6 s.
		Assert.Equal (0f, Time.timeScale);
		Host.Run (0.3f);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (play.pausePanel.activeSelf);
		Assert.True (pauseButton.activeSelf);
		// The panel is left at full scale after closing.
		Assert.Equal (1f, play.pausePanel.transform.localScale.x);
	}

	[Fact]
	public void PanelButtonsChangeSceneShareAndOpenMoreGames ()
	{
		foreach (string button in new[] { "PausePanelRestart", "EndRestart", "FailRestart", "PausePanelHome", "EndHome", "FailHome", "EndNext" }) {
			// Each button gets a freshly loaded level; the pause-panel buttons need the game
			// paused first.
			play = Load<MainCamPlayScreen> ("City_Level_3");
			if (button.StartsWith ("Pause")) play.PauseButton ();
			Press (() => play.gameObject.SendMessage (button + "Clicked"), () => play.gameObject.SendMessage (button + "Released"));
			// Home buttons go to Start, next goes to level 4, and every restart reloads level 3.
			Assert.Equal (button.EndsWith ("Home") ? "Start" : button == "EndNext" ? "City_Level_4" : "City_Level_3", Scene);
		}
		// The pause-panel buttons also start time again before they leave the level.
		Assert.Equal (1f, Time.timeScale);
		// After the last level, next goes home as the skip does.
		play = Load<MainCamPlayScreen> ("City_Level_30");
		Press (play.EndNextClicked, play.EndNextReleased);
		Assert.Equal ("Start", Scene);
		play = Load<MainCamPlayScreen> ("City_Level_4");
		// The level number is taken from the scene name.
		Assert.Equal (4, play.levelNumber);

		foreach (string button in new[] { "EndShare", "FailShare" }) {
			AndroidSocialGate.lastShared = null;
			play.gameObject.SendMessage (button + "Clicked");
			play.gameObject.SendMessage (button + "Released");
			// Both share buttons send the same text.
			Assert.StartsWith ("I am enjoying this skating game.", AndroidSocialGate.lastShared);
		}
		foreach (string button in new[] { "EndMoreGames", "FailMoreGame" }) {
			Application.openedURL = null;
			play.gameObject.SendMessage (button + "Clicked");
			play.gameObject.SendMessage (button + "Released");
			// Both more-games buttons open the same address, even though the two method names are
			// spelled differently.
			Assert.Equal ("https://play.example/store/apps/developer?id=Example", Application.openedURL);
		}
	}

	[Fact]
	public void LevelCompleteRewardsUnlocksAndReports ()
	{
		GooglePlayConnection.Instance.Connect ();
		PlayerPrefs.SetInt ("TotalStars", 4);
		PlayerPrefs.SetInt ("City5BestScore", 2000);
		// TotalStars and the best score are set before loading. The current trophies and stars are
		// set after it, so they count as collected in this run.
		play = Load<MainCamPlayScreen> ("City_Level_5");
		play.currentScore = 1200;
		PlayerPrefs.SetInt ("CurrentTrophies", 5);
		PlayerPrefs.SetInt ("CurrentStars", 15);
		play.LevelComplete ();

		Assert.True (play.completePanel.activeSelf);
		Assert.Equal ("1200", TextOf (play.completePanel, 4, 0));
		// The stored best of 2000 is shown because the run's 1200 does not beat it.
		Assert.Equal ("2000", TextOf (play.completePanel, 5, 0));
		// The leaderboard gets the total of 4 stars.
		Assert.Equal (4, GooglePlayManager.Instance.scores ["leaderboard_skater_superstar"]);
		Assert.Equal (new[] { "achi_city_5_levels" }, GooglePlayManager.Instance.unlockedAchievements);
		Assert.False (Player.GetComponent<Animator> ().enabled);
		Assert.Same (play.winImage, Player.GetComponent<SpriteRenderer> ().sprite);
		// Completing the level stops the player's animation, shows the win sprite and flags the
		// player as dead, so it cannot keep moving.
		Assert.True (Movement.isDead);
		for (int tick = 1; tick <= 3; tick++)
			Assert.NotNull (At (play.completePanel, tick, 1).GetComponent<GUIEffects> ());

		Host.Run (1.05f);
		// After about one second, level 6 is unlocked and made current, and the free gift dialog
		// opens.
		Assert.Equal (1, PlayerPrefs.GetInt ("City6Unlocked", 0));
		Assert.Equal (6, PlayerPrefs.GetInt ("CityCurrentLevel", 1));
		Assert.Equal ("Free Gift", TextOf (GameObject.Find ("DialogBox"), 0));
		Host.Run (3f);
		// One first-time heart each for all trophies, no slam and all stars.
		Assert.Equal (13, Lives);
		Assert.Equal ("13", TextOf (play.completePanel, 11, 1));

		play.completePanel.SetActive (false);
		// A second completion of the same level adds no hearts, because each reward is given only
		// the first time.
		play.LevelComplete ();
		Host.Run (4.1f);
		Assert.Equal (13, Lives);
	}

	[Fact]
	public void EveryThirdLevelAsksForAReview ()
	{
		play.currentScore = 700;
		play.LevelComplete ();
		// With no stored best, the run's 700 is shown as the best.
		Assert.Equal ("700", TextOf (play.completePanel, 5, 0));
		// No trophies were collected, so the first tick stays hidden while the second one
		// animates.
		Assert.False (At (play.completePanel, 1, 1).activeSelf);
		Assert.NotNull (At (play.completePanel, 2, 1).GetComponent<GUIEffects> ());
		Host.Run (1.05f);
		GameObject dialog = GameObject.Find ("DialogBox");
		Assert.Equal ("Review Us.!", TextOf (dialog, 0));
		dialog.GetComponent<DialogManager> ().OKButtonClicked ();
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyReviewed", 0));
		// OK records that the player has already reviewed, so the review request is not repeated,
		// and opens the store page.
		Assert.Equal ("https://play.google.com/store/apps/details?id=com.example.skater", Application.openedURL);
		// No slam is the only first-time heart here.
		Host.Run (4f);
		Assert.Equal (11, Lives);
	}

	[Fact]
	public void LevelFailedShowsPricesAndTheVideoOffer ()
	{
		Host.Run (2.1f);
		// This fail comes after 2.1 s of play. It shows a save-me price of 1 and a skip price of
		// 35.
		play.LevelFailed ();
		Assert.True (play.failPanel.activeSelf);
		Assert.Equal ("1", TextOf (play.failPanel, 3, 1, 1));
		Assert.Equal ("35", TextOf (play.failPanel, 10, 1, 1));
		Assert.True (At (play.failPanel, 3, 1).GetComponent<EventTrigger> ().enabled);
		GameObject skip = At (play.failPanel, 10, 1);
		Assert.False (skip.GetComponent<EventTrigger> ().enabled);
		// With only 10 lives, the 35-heart skip is turned off and dimmed to half alpha, while the
		// 1-heart save-me stays on.
		Assert.Equal (0.5f, skip.GetComponent<Image> ().color.a);
		Host.Run (1.05f);
		GameObject.Find ("DialogBox").GetComponent<DialogManager> ().OKButtonClicked ();
		// Pressing OK in the dialog that opens a second after the fail raises the lives shown to
		// 11.
		Assert.Equal ("11", TextOf (play.failPanel, 8, 1));

		// Each save-me doubles the next price: 1, then 2, then 4.
		foreach (string price in new[] { "2", "4" }) {
			play.FailSaveMeClicked ();
			play.FailSaveMeReleased ();
			play.LevelFailed ();
			Assert.Equal (price, TextOf (play.failPanel, 3, 1, 1));
		}
		// 11 - 1 - 2 = 8: each save-me paid the price shown before it.
		Assert.Equal (8, Lives);
		PlayerPrefs.SetInt ("TotalLives", 3);
		play.CheckAndEnableSaveMeButton ();
		// With 3 lives against a price of 4, save-me is turned off.
		Assert.False (At (play.failPanel, 3, 1).GetComponent<EventTrigger> ().enabled);
	}

	[Fact]
	public void SkipPricesRiseWithTheLevel ()
	{
		int[] levels = { 1, 24, 25, 28, 30 };
		// The skip price rises by 5 a level up to level 24 (1 gives 25, 3 gives 35, 24 gives 140),
		// then by 10 a level (25 gives 150, 28 gives 180, 30 gives 200).
		int[] prices = { 25, 140, 150, 180, 200 };
		for (int i = 0; i < levels.Length; i++) {
			play = Load<MainCamPlayScreen> ("City_Level_" + levels [i], 3.1f);
			play.LevelFailed ();
			Assert.Equal ("" + prices [i], TextOf (play.failPanel, 10, 1, 1));
		}
	}

	[Fact]
	public void SkipThroughTheTriggerSpendsHeartsAndLoadsTheNextLevel ()
	{
		// The trigger is found before the fail, and it is disabled by the fail: with 10 lives
		// against 35, pressing it spends nothing and stays on the level.
		EventTrigger trigger = At (play.failPanel, 10, 1).GetComponent<EventTrigger> ();
		play.LevelFailed ();
		trigger.OnPointerDown (null);
		trigger.OnPointerUp (null);
		Host.Run (0.6f);
		Assert.Equal (10, Lives);
		Assert.Equal ("City_Level_3", Scene);

		PlayerPrefs.SetInt ("TotalLives", 300);
		// A fail before the level's first 3 s shows the price that the skip takes.
		foreach (int level in new[] { 3, 30 }) {
			play = Load<MainCamPlayScreen> ("City_Level_" + level);
			play.LevelFailed ();
			Assert.Equal (level == 3 ? "35" : "200", TextOf (play.failPanel, 10, 1, 1));
			trigger = At (play.failPanel, 10, 1).GetComponent<EventTrigger> ();
			trigger.OnPointerDown (null);
			trigger.OnPointerUp (null);
			Host.Run (0.6f);
		}
		Assert.Equal (300 - 35 - 200, Lives);
		Assert.Equal (1, PlayerPrefs.GetInt ("City4Unlocked", 0));
		// The level 3 skip unlocks level 4; the level 30 skip goes home, as next does after the
		// last level.
		Assert.Equal ("Start", Scene);
	}

	[Fact]
	public void SaveMeGoesBackToTheLastCheckpointWithItsCounts ()
	{
		Movement movement = Player.GetComponent<Movement> ();
		GameObject car = GameObject.Find ("Car");
		// Each save-me puts the player 1.5 past the last reached point: the start, then the
		// checkpoints at 30 and 60.
		float[] xs = { 1.5f, 31.5f, 61.5f };
		for (int checkpoints = 0; checkpoints < 3; checkpoints++) {
			int saved = play.currentScore;
			Collect ("Star");
			car.transform.position = new Vector3 (90f, 7f);
			movement.moveBtn.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
			play.LevelFailed ();
			play.FailSaveMeClicked ();
			play.FailSaveMeReleased ();

			Assert.Equal (xs [checkpoints], Player.transform.position.x);
			// The score, the star count, the star, the car and the move button all go back to
			// their state at the last checkpoint.
			Assert.Equal (saved, play.currentScore);
			Assert.Equal ("X " + checkpoints, play.curStarsText.text);
			Assert.True (GameObject.Find ("Star").GetComponent<SpriteRenderer> ().enabled);
			Assert.Equal (new Vector3 (40f, 1f), car.transform.position);
			Assert.Equal (0.6f, movement.moveBtn.transform.localScale.x);
			Assert.Equal ("Reborn", Player.GetComponent<Animator> ().lastTrigger);
			Assert.False (play.failPanel.activeSelf);

			// The star is taken again before the checkpoint, which saves it with its score.
			Collect ("Star");
			play.CheckPointReached ();
		}
		// The three save-mes cost 1, 2 and 4 hearts.
		Assert.Equal (10 - 1 - 2 - 4, Lives);
	}
}
