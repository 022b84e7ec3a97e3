// Stand-in for the banner and interstitial ad network's SDK. Plain: a banner, a tenth of the
// screen high, is on screen while shown; an interstitial is loaded, then shown once.
using UnityEngine;

public class AdBanner
{
	public bool IsOnScreen { get; private set; }
	public float height { get; private set; }

	public AdBanner ()
	{
		height = Screen.height / 10f;
	}

	public void Show ()
	{
		IsOnScreen = true;
	}

	public void Hide ()
	{
		IsOnScreen = false;
	}
}

public class AdInterstitial
{
	public bool IsLoaded { get; private set; }

	public void Load ()
	{
		IsLoaded = true;
	}

	public void Show ()
	{
		if (!IsLoaded) return;
		IsLoaded = false;
		Debug.Log ("Interstitial ad shown");
	}
}
