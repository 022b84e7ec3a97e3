/*
 * Tests the world select carousel of four cards. The constructor stores levels, trophies and stars
 * in PlayerPrefs before loading, so the city card and counters can be checked. Next() presses and
 * releases the next button, checks that both buttons are locked, and checks that they unlock after
 * 0.55 s. Scales, Xs and Background read the carousel state after each step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldSelectTests : GameTest
{
	MainCamWorldSelect ws;

	public WorldSelectTests ()
	{
		PlayerPrefs.SetInt ("CityCurrentLevel", 4);
		PlayerPrefs.SetInt ("CityWonTrophies", 12);
		PlayerPrefs.SetInt ("TotalStars", 9);
		ws = Load<MainCamWorldSelect> ("World_Select");
	}

	Sprite Background { get { return GameObject.Find ("Background").GetComponent<Image> ().sprite; } }

	float[] Scales { get { return ws.allLevelDemos.Select (c => c.transform.localScale.x).ToArray (); } }

	float[] Xs { get { return ws.allLevelDemos.Select (c => c.transform.localPosition.x).ToArray (); } }

	/// <summary>
	/// Both buttons must be interactable; during a step they are not.
	/// </summary>
	bool Clickable { get { return ws.nextBtn.GetComponent<Button> ().interactable && ws.prevBtnObjImageComponent.GetComponent<Button> ().interactable; } }

	void Next ()
	{
		ws.NextButtonClicked ();
		ws.NextButtonReleased ();
		Assert.False (Clickable);
		Host.Run (0.55f);
		Assert.True (Clickable);
	}

	[Fact]
	public void OpensWithCountsCityCardAndCentreScaleByAspect ()
	{
		Assert.Equal ("LEVELS       : 4 / 30\nTROPHIES     : 12 / 150", TextOf (ws.allLevelDemos [0], 1, 0));
		Assert.Equal ("10", TextOf (ws.heartPanel, 1));
		Assert.Equal ("9", TextOf (ws.starPanel, 1));
		// This is the centre card's scale at the default screen size; after the screen is set to
		// 1024x768 below, it is 0.5.
		Assert.Equal (0.45f, ws.allLevelDemos [0].transform.localScale.x);
		Assert.Same (ws.backImage, ws.prevBtnObjImageComponent.sprite);

		Screen.width = 1024;
		Screen.height = 768;
		ws = Load<MainCamWorldSelect> ("World_Select");
		Assert.Equal (0.5f, ws.allLevelDemos [0].transform.localScale.x);
	}

	[Fact]
	public void NextAndPreviousMoveTheCarousel ()
	{
		WS_Background bg = GameObject.Find ("Background").GetComponent<WS_Background> ();
		Next ();
		// The centre is 0.45, its neighbours are 0.3, and each further card is 0.75 of the one
		// before: 0.225, then 0.16875.
		Assert.Equal (new[] { 0.3f, 0.45f, 0.3f, 0.225f }, Scales);
		// Each step moves every card 400 to the left and moves the dot 40 to the right.
		Assert.Equal (new[] { -400f, 0f, 400f, 800f }, Xs);
		Assert.Equal (40f, ws.blackDot.transform.localPosition.x);
		Assert.Same (bg.forestBackground, Background);
		Assert.Same (ws.previousImage, ws.prevBtnObjImageComponent.sprite);
		Next ();
		Assert.Same (bg.desertBackground, Background);
		Assert.Equal (new[] { 0.225f, 0.3f, 0.45f, 0.3f }, Scales);
		Next ();
		Assert.Equal (new[] { 0.16875f, 0.225f, 0.3f, 0.45f }, Scales);
		Assert.Same (bg.cityOrMoreBackground, Background);
		// On the last card the next button is hidden; one step back shows it again.
		Assert.False (ws.nextBtn.activeSelf);

		ws.PreviousButtonClicked ();
		ws.PreviousButtonReleased ();
		Host.Run (0.55f);
		Assert.Equal (new[] { 0.225f, 0.3f, 0.45f, 0.3f }, Scales);
		Assert.Equal (new[] { -800f, -400f, 0f, 400f }, Xs);
		Assert.Equal (80f, ws.blackDot.transform.localPosition.x);
		Assert.True (ws.nextBtn.activeSelf);
	}

	[Fact]
	public void PreviousOnTheFirstCardGoesToStart ()
	{
		ws.PreviousButtonClicked ();
		ws.PreviousButtonReleased ();
		Host.Run (0.6f);
		Assert.Equal ("Start", Scene);
	}

	[Fact]
	public void OpeningWorlds ()
	{
		// A side card tapped steps toward it, unless the last step still runs; a locked world only logs.
		ws.LoadForestLevel ();
		// The forest tap starts a step; the desert tap 0.2 s later comes while that step runs and
		// is dropped, so the cards move only one place. The second forest tap is on the centred,
		// locked card, so the scene stays.
		Host.Run (0.2f);
		ws.LoadDesertLevel ();
		Host.Run (0.6f);
		Assert.Equal (new[] { -400f, 0f, 400f, 800f }, Xs);
		ws.LoadForestLevel ();
		Host.Run (0.6f);
		Assert.Equal ("World_Select", Scene);

		// The first city tap steps back to card 0, and the second loads the city level select.
		ws.LoadCityLevel ();
		Host.Run (0.6f);
		Assert.Equal (0f, ws.allLevelDemos [0].transform.localPosition.x);
		ws.LoadCityLevel ();
		Host.Run (0.6f);
		Assert.Equal ("City_Level_Select", Scene);
	}

	[Fact]
	public void UnlockedDesertAndTheMoreCard ()
	{
		PlayerPrefs.SetInt ("IsDesertUnlocked", 1);
		// Each side tap moves one card toward it: More from card 0 reaches card 1, and the desert
		// tap then centres card 2. A further More tap reaches card 3, and tapping the centred More
		// card opens the URL.
		ws.LoadMoreButton ();
		Host.Run (0.6f);
		ws.LoadDesertLevel ();
		Host.Run (0.6f);
		Assert.Equal (0f, ws.allLevelDemos [2].transform.localPosition.x);
		ws.LoadMoreButton ();
		Host.Run (0.6f);
		ws.LoadMoreButton ();
		Assert.Equal ("https://play.example/store/apps/developer?id=Example", Application.openedURL);
		ws.LoadDesertLevel ();
		Host.Run (0.6f);
		ws.LoadDesertLevel ();
		Host.Run (0.6f);
		Assert.Equal ("Desert_Level_Select", Scene);
	}
}
