/*
 * Drives the start menu. On load it shows the saved heart and star counts, sets the sound button
 * sprite and the music volume from the IsSound preference, keeps one tagged start-music object
 * alive across scenes, and asks the ad manager to load a video. Each frame it checks for a
 * rewarded video and offers it through a dialog at most once per scene load. Buttons use paired
 * Clicked/Released handlers: the press shrinks the button and plays a click, and the release
 * restores its size and performs the action. PlayerPrefs is the state that the handlers read and
 * write.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;



public class MainCamStartScene : MonoBehaviour
{

	public GameObject playBtn;
	public GameObject soundBtn;
	public GameObject leaderboardBtn;
	public GameObject moreGamesBtn;
	public GameObject freeHeartBtn;
	public Sprite soundOnImage;
	public Sprite soundOffImage;
	public GameObject heartPanel;
	public GameObject starPanel;
	/// <summary>
	/// Set once the free-heart dialog has been offered, so Update does not open it again every
	/// frame; only Start clears it.
	/// </summary>
	bool isVideoShownInThisLevel;

	string IOS_LINK = "http://apps.example/app/id0000000000";

	string ANDROID_LINK = "https://play.example/store/apps/details?id=com.example.skater";

	void Start ()
	{
		isVideoShownInThisLevel = false;
		ChangeSoundImage ();
		GetHeartAndStars ();
		// DontDestroyOnLoad runs on the first tagged music object found, before the duplicate
		// check below.
		DontDestroyOnLoad (GameObject.FindGameObjectWithTag ("StartMusic"));
		CheckForSound ();

		// Returning to this scene can leave two objects with the StartMusic tag; the second one
		// found is destroyed so that only one copy remains.
		GameObject[] musicObj = GameObject.FindGameObjectsWithTag ("StartMusic");
		if (musicObj.Length > 1) {
			Destroy (musicObj [1]);
		}
		DeleteDoubleThings.DeleteNow ();
		AllAdsManager.LoadVideo ();
	}


	void Update ()
	{
		//show video and give free heart
		if (AdColony.IsV4VCAvailable (AllAdsManager.ADCOLONY_ZONE_ID) && !isVideoShownInThisLevel) {
			// The offer is made only while the PdsRemoved preference is 0, which is also its
			// default.
			if (PlayerPrefs.GetInt ("PdsRemoved", 0) == 0) {
				// The third argument must match the name of VideoAdDialogOKButton below, so the
				// two must be renamed together.
				DialogManager.CreateDialogBox ("Free Gift", "Would you like to watch a video & receive a FREE HEART ?", "VideoAdDialogOKButton", gameObject);
				isVideoShownInThisLevel = true;
			}
		}
	}

	void VideoAdDialogOKButton ()
	{
		AllAdsManager.ShowVideo ();
	}


	void CheckForSound ()
	{
		AudioSource bgSound = GameObject.FindGameObjectWithTag ("StartMusic").GetComponent<AudioSource> ();
		// IsSound defaults to 1, so sound stays on until the player turns it off; the volume is 0
		// when off and 0.8 when on.
		if (PlayerPrefs.GetInt ("IsSound", 1) == 0) {
			bgSound.volume = 0.0f;
		} else {
			bgSound.volume = 0.8f;
		}
	}

	public void GetHeartAndStars ()
	{
		// The count label must be child index 1 of each panel; lives show 10 and stars show 0 when
		// nothing is saved.
		Text heartText = heartPanel.transform.GetChild (1).gameObject.GetComponent<Text> ();
		heartText.text = "" + PlayerPrefs.GetInt ("TotalLives", 10);
		Text starText = starPanel.transform.GetChild (1).gameObject.GetComponent<Text> ();
		starText.text = "" + PlayerPrefs.GetInt ("TotalStars", 0);
	}

	public void FreeHeartButtonClicked ()
	{
		// The press halves the current scale and the release doubles it, so the size is restored
		// only when the two calls come in pairs.
		Vector3 tmpHeartBtnSize = freeHeartBtn.transform.localScale;
		freeHeartBtn.transform.localScale = tmpHeartBtnSize / 2;
		SoundManager.PlayButtonClickSound ();
	}

	public void FreeHeartButtonReleased ()
	{
		Vector3 tmpHeartBtnSize = freeHeartBtn.transform.localScale;
		freeHeartBtn.transform.localScale = tmpHeartBtnSize * 2;
		freeHeartBtn.GetComponent<BottomLeftFreeHeartButton> ().ShowBottomLeftVideo ();
	}

	public void PlayButtonClicked ()
	{
		// The press shrinks the button to 0.25 and the release returns it to 0.5; the sound,
		// leaderboard and share buttons use the same pair of sizes.
		playBtn.transform.localScale = new Vector3 (0.25f, 0.25f, 0.25f);
		SoundManager.PlayButtonClickSound ();

	}

	public void PlayButtonReleased ()
	{
		playBtn.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		SimpleSceneFader.ChangeSceneWithFade ("World_Select");
	}


	public void SoundButtonClicked ()
	{
		soundBtn.transform.localScale = new Vector3 (0.25f, 0.25f, 0.25f);
		SoundManager.PlayButtonClickSound ();

	}

	public void SoundButtonReleased ()
	{
		soundBtn.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		// Flips IsSound between 1 and 0, then refreshes the sprite and the music volume so that
		// both follow the new value.
		if (PlayerPrefs.GetInt ("IsSound", 1) == 1) {
			PlayerPrefs.SetInt ("IsSound", 0);
		} else {
			PlayerPrefs.SetInt ("IsSound", 1);
		}

		ChangeSoundImage ();
		CheckForSound ();

	}

	void ChangeSoundImage ()
	{

		if (PlayerPrefs.GetInt ("IsSound", 1) == 1) {
			soundBtn.GetComponent<Image> ().sprite = soundOnImage;
		} else {
			soundBtn.GetComponent<Image> ().sprite = soundOffImage;
		}
	}

	public void LeaderboardButtonClicked ()
	{
		leaderboardBtn.transform.localScale = new Vector3 (0.25f, 0.25f, 0.25f);
		SoundManager.PlayButtonClickSound ();

	}

	public void LeaderboardButtonReleased ()
	{
		leaderboardBtn.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);

		// When not connected, a connect attempt is started instead of showing the leaderboard.
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			ShopManager.ShowSuperstarLeaderboard ();
		} else {

			// The handler is added once, and removed when the result comes; a successful connect
			// records the flag but does not open the leaderboard.
			GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
			GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;

			GooglePlayConnection.Instance.Connect ();
		}
	}

	private void ActionConnectionResultReceived (GooglePlayConnectionResult result)
	{
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
		if (result.IsSuccess) {
			// The flag is rewritten on every result, so a failed attempt clears an earlier
			// success.
			PlayerPrefs.SetInt ("CoonectedToPlayServiceInPast", 1);
		} else {
			PlayerPrefs.SetInt ("CoonectedToPlayServiceInPast", 0);
		}


	}

	public void ShareButtonClicked ()
	{
		moreGamesBtn.transform.localScale = new Vector3 (0.25f, 0.25f, 0.25f);
		SoundManager.PlayButtonClickSound ();

	}

	public void ShareButtonReleased ()
	{
		moreGamesBtn.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		// The shared text reports the saved star total and CityCurrentLevel, then appends both
		// store links.
		AndroidSocialGate.StartShareIntent ("Share via...", "I am enjoying this skating game. I have collected " + PlayerPrefs.GetInt ("TotalStars", 0) + " stars & completed " + PlayerPrefs.GetInt ("CityCurrentLevel", 1) + " levels. Can you beat me ?\n#TheSkaterBoy\nAndroid = " + ANDROID_LINK + "\niOS = " + IOS_LINK, string.Empty);
		Analytics.CustomEvent ("sharedStartAndroid");
	}

	public void ShowHeartShop ()
	{
		ShopManager.ShowHeartShop ();
		SoundManager.PlayButtonClickSound ();
	}
}
