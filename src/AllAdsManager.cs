using UnityEngine;

/// <summary>
/// Every ad of the game goes through these statics: the banner and interstitial of the ad network,
/// and AdColony's rewarded video, whose end gives the FREE HEART that the dialogs promise.
/// </summary>
public class AllAdsManager
{

	public const string ADCOLONY_ZONE_ID = "vz_skater_free_heart";

	public static AdBanner banner;
	static AdInterstitial interstitial;

	static string MORE_GAMES_LINK = "https://play.example/store/apps/developer?id=Example";

	public static void LoadBanner ()
	{
		if (banner == null) {
			banner = new AdBanner ();
		}
		banner.Show ();
	}

	public static void ShowBanner ()
	{
		if (banner != null) {
			banner.Show ();
		}
	}

	public static void HideBanner ()
	{
		if (banner != null) {
			banner.Hide ();
		}
	}

	public static void LoadInterstitial ()
	{
		if (interstitial == null) {
			interstitial = new AdInterstitial ();
		}
		interstitial.Load ();
	}

	public static void ShowInterstitial ()
	{
		if (interstitial != null) {
			interstitial.Show ();
		}
	}

	public static void LoadVideo ()
	{
		AdColony.OnV4VCResult = VideoFinished;
		AdColony.RequestV4VC (ADCOLONY_ZONE_ID);
	}

	public static void ShowVideo ()
	{
		if (AdColony.IsV4VCAvailable (ADCOLONY_ZONE_ID)) {
			AdColony.ShowV4VC (ADCOLONY_ZONE_ID);
		}
	}

	static void VideoFinished (bool success, string zoneId, int amount)
	{
		// Only a video watched to the end gives the heart.
		if (success) {
			PlayerPrefs.SetInt ("TotalLives", PlayerPrefs.GetInt ("TotalLives", 10) + 1);
			// The screen's camera script and the shop both show the count.
			Camera.main.gameObject.SendMessage ("GetHeartAndStars");
			GameObject shop = GameObject.FindGameObjectWithTag ("Shop");
			if (shop != null) {
				shop.SendMessage ("GetHeartAndStars");
			}
		}
		LoadVideo ();
	}

	public static void ShowMoreGames ()
	{
		Application.OpenURL (MORE_GAMES_LINK);
	}
}
