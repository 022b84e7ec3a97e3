/*
 * Tests the heart shop opened from the start screen. Each test loads the Start scene through
 * GameTest, finds the ShopManager by its Shop tag, and drives it with Clicked/Released pairs and
 * Host.Run. It then checks panel scales, labels, PlayerPrefs, and the static state of the ad,
 * purchase and Google Play managers.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	MainCamStartScene start;
	ShopManager shop;

	public ShopTests ()
	{
		start = Load<MainCamStartScene> ("Start");
		shop = GameObject.FindGameObjectWithTag ("Shop").GetComponent<ShopManager> ();
	}

	GameObject Panel { get { return shop.transform.GetChild (0).gameObject; } }

	/// <summary>
	/// The heart image is child 0 of each pack panel.
	/// </summary>
	GameObject Heart (int pack) { return shop.USD_Panels [pack].transform.GetChild (0).gameObject; }

	[Fact]
	public void OpensFromAScreenAndCloses ()
	{
		PlayerPrefs.SetInt ("TotalLives", 7);
		AllAdsManager.LoadBanner ();
		start.ShowHeartShop ();
		// Right after opening, the panel still has scale 0, and the banner is already off screen;
		// 0.55 s later the panel has reached 0.9.
		Assert.Equal (0f, Panel.transform.localScale.x);
		Assert.False (AllAdsManager.banner.IsOnScreen);
		Assert.Equal ("7", TextOf (shop.heartPanel, 1));
		Host.Run (0.55f);
		Assert.Equal (0.9f, Panel.transform.localScale.x);
		Assert.NotNull (shop.USD_Panels [0].GetComponent<USD_Animation1> ());
		Assert.NotNull (shop.USD_Panels [3].GetComponent<USD_Animation25> ());

		shop.CloseButtonEvent ();
		Host.Run (0.55f);
		Assert.Equal (0f, Panel.transform.localScale.x);
		Assert.True (AllAdsManager.banner.IsOnScreen);
	}

	[Fact]
	public void StartsWithPanelsLaidOutAndPlayGamesOnlyWhereConnectedBefore ()
	{
		RectTransform[] panels = System.Array.ConvertAll (shop.USD_Panels, p => p.GetComponent<RectTransform> ());
		Assert.Equal (new Vector2 (300f, 210f), panels [4].sizeDelta);
		// The 3 is the number of decimal places compared.
		Assert.Equal (-315.78946f, panels [0].anchoredPosition.x, 3);
		Assert.Equal (-187.5f, panels [0].anchoredPosition.y);
		Assert.Equal (0f, panels [4].anchoredPosition.x);
		Assert.Equal (187.5f, panels [5].anchoredPosition.y);
		Assert.Equal ("10", TextOf (shop.heartPanel, 1));
		Assert.Equal (GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);

		// Host.Reset followed by a builder for the Start scene alone reloads the screen with the
		// past-connection flag set, so the load itself connects to Play Games.
		Host.Reset ();
		PlayerPrefs.SetInt ("CoonectedToPlayServiceInPast", 1);
		Host.sceneBuilder = s => StartScene.Build ();
		Load<MainCamStartScene> ("Start");
		Assert.Equal (GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
	}

	[Fact]
	public void PricesGoInThePriceLabels ()
	{
		for (int i = 0; i < 6; i++) {
			GameObject panel = shop.USD_Panels [i];
			int last = panel.transform.childCount - 1;
			// Panels 0 to 5 show 8, 7, 5, 3, 6, 7, the lengths of "smallest" through "biggest".
			// The price sits in child 0 of the last child, and the "x " + name label is in the
			// child before it.
			Assert.Equal ("$" + new[] { 8, 7, 5, 3, 6, 7 } [i], TextOf (panel, last, 0));
			Assert.Equal ("x " + panel.name, TextOf (panel, last - 1));
		}
	}

	[Fact]
	public void BuyingAPack ()
	{
		shop.USD_25_Clicked ();
		// Pressing shrinks the button to 0.5, and releasing restores it to 1.
		Assert.Equal (0.5f, shop.USD_Panels [3].transform.localScale.x);
		shop.USD_25_Released ();
		Assert.Equal (1f, shop.USD_Panels [3].transform.localScale.x);
		// The first purchase leaves lives at the default of 10 and sets the temporary store lock.
		Assert.Equal (10, PlayerPrefs.GetInt ("TotalLives", 10));
		Assert.True (GPaymnetManagerExample.storeTemporarilyDisabled);

		// Blocked: a paid purchase does not even start.
		AndroidInAppPurchaseManager.Client.SucceedNextPurchase ();
		shop.USD_100_Clicked ();
		shop.USD_100_Released ();
		Assert.Equal (10, PlayerPrefs.GetInt ("TotalLives", 10));
		// After 5.1 s the lock has cleared. The 50 pack then succeeds with the queued result, 10 +
		// 50 = 60, and both heart labels show it.
		Host.Run (5.1f);
		Assert.False (GPaymnetManagerExample.storeTemporarilyDisabled);

		shop.USD_50_Clicked ();
		shop.USD_50_Released ();
		Assert.Equal (60, PlayerPrefs.GetInt ("TotalLives", 10));
		Assert.Equal ("60", TextOf (shop.heartPanel, 1));
		Assert.Equal ("60", TextOf (start.heartPanel, 1));
		Assert.Empty (AndroidInAppPurchaseManager.Client.Inventory.OwnedProducts);
	}

	[Fact]
	public void LeaderboardAndAchievementsOnlyWhileSignedIn ()
	{
		PlayerPrefs.SetInt ("TotalStars", 33);
		ShopManager.ReportStarsToLeaderboard ();
		ShopManager.UnlockAchievement (ShopManager.achi_city_10);
		// Before Connect, neither the score nor the achievement is recorded.
		Assert.Empty (GooglePlayManager.Instance.scores);
		Assert.Empty (GooglePlayManager.Instance.unlockedAchievements);

		GooglePlayConnection.Instance.Connect ();
		ShopManager.ReportStarsToLeaderboard ();
		ShopManager.UnlockAchievement (ShopManager.achi_city_10);
		Assert.Equal (33, GooglePlayManager.Instance.scores ["leaderboard_skater_superstar"]);
		Assert.Equal (new[] { "achi_city_10_levels" }, GooglePlayManager.Instance.unlockedAchievements);
	}

	[Fact]
	public void PackHeartsPopInScaledToTheirPanels ()
	{
		ShopManager.ShowHeartShop ();
		Host.RunFrames (1);
		Assert.Equal (0f, Heart (0).transform.localScale.x);
		Host.Run (2.6f);
		float[] bases = { 0.5f, 0.65f, 0.8f, 0.9f, 1f, 1.2f };
		for (int i = 0; i < 6; i++)
			Assert.Equal (bases [i] / 2f * (210f / 310f + 300f / 475f), Heart (i).transform.localScale.x, 4);
		// Once their runs finish, the animations for packs 0 and 1 are gone from their panels.
		Assert.Null (shop.USD_Panels [0].GetComponent<USD_Animation1> ());
		Assert.Null (shop.USD_Panels [1].GetComponent<USD_Animation5> ());
		Assert.Equal (1f, At (shop.USD_Panels [5], 3).transform.localScale.x);

		// A second opening reruns the 50 and 100 packs in place.
		USD_Animation100 hundred = shop.USD_Panels [5].GetComponent<USD_Animation100> ();
		ShopManager.ShowHeartShop ();
		Host.RunFrames (1);
		// Same checks that the component is the same instance, so the rerun happens in place and
		// no new one is added.
		Assert.Same (hundred, shop.USD_Panels [5].GetComponent<USD_Animation100> ());
		Assert.Equal (0f, Heart (5).transform.localScale.x);
		Assert.Equal (0f, At (shop.USD_Panels [4], 2).transform.localScale.x);
		Host.Run (2.6f);
		Assert.Equal (1.2f / 2f * (210f / 310f + 300f / 475f), Heart (5).transform.localScale.x, 4);
		Assert.Equal (1f, At (shop.USD_Panels [4], 2).transform.localScale.x);
	}
}
