/*
 * Runs the world-select carousel of four cards in allLevelDemos, with curCentered marking the card
 * in the middle. Next and Previous slide every card 400 local units sideways, move the position
 * dot 40 units, rescale the cards around the centre and swap the background, all as iTween
 * animations lasting timeToAnimate seconds. Both buttons are locked for that time through
 * DisableClicks and a delayed EnableClicks. Tapping a side card calls Next or Previous to bring it
 * toward the middle, and tapping the centred card opens its level-select scene or the more-games
 * action. Update keeps the previous button's sprite and the next button's visibility in step with
 * curCentered.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCamWorldSelect : MonoBehaviour
{

	public GameObject nextBtn;
	/// <summary>
	/// Image of the previous button; its GameObject also supplies the Button component and the
	/// transform that is scaled on press.
	/// </summary>
	public Image prevBtnObjImageComponent;
	public Sprite backImage;
	public Sprite previousImage;
	public GameObject blackDot;
	/// <summary>
	/// Indices 0 to 3 are used directly throughout, in left-to-right order: city, forest, desert
	/// and the more card.
	/// </summary>
	public GameObject[] allLevelDemos;
	public GameObject heartPanel;
	public GameObject starPanel;
	/// <summary>
	/// Set to card 0 in Start and changed only by the Next and Previous handlers; every branch
	/// compares it by reference with allLevelDemos entries.
	/// </summary>
	GameObject curCentered;
	WS_Background backgrounds;
	/// <summary>
	/// Serves both as the tween time and as the delay before clicks are enabled again, so the lock
	/// lasts exactly one animation.
	/// </summary>
	float timeToAnimate = 0.5f;
	iTween.EaseType easing = iTween.EaseType.spring;
	/// <summary>
	/// Scale of the centred card; Start replaces it with 0.45 or 0.5, depending on the screen
	/// aspect.
	/// </summary>
	float centerScale = 0.4f;
	

	void Start ()
	{
		curCentered = allLevelDemos [0];
		backgrounds = GameObject.Find ("Background").GetComponent<WS_Background> ();
		GetHeartAndStars ();

		// FOR iPAD
		float w = Screen.width;
		float h = Screen.height;
		float aspect = w / h;
		// Example: 1920x1080 gives 1.78, which is above 1.65, so the scale is 0.45; a 4:3 screen
		// gives 1.33, so the scale is 0.5.
		if (aspect > 1.65f) {
			centerScale = 0.45f;
		} else {
			centerScale = 0.5f;
		}

		// Only card 0 is sized here; the other cards keep their scene scale until the first move.
		allLevelDemos [0].transform.localScale = new Vector3 (centerScale, centerScale, centerScale);


		// The totals are fixed at 30 levels and 30 * 5 = 150 trophies, and the text is written
		// only into the label at child(1).child(0) of card 0.
		string textString = "LEVELS       : " + PlayerPrefs.GetInt ("CityCurrentLevel", 1) + " / " + 30 + "\n" +
			"TROPHIES     : " + PlayerPrefs.GetInt ("CityWonTrophies", 0) + " / " + (30 * 5);

		allLevelDemos [0].transform.GetChild (1).GetChild (0).gameObject.GetComponent<Text> ().text = textString;

		DeleteDoubleThings.DeleteNow ();
	}

	public void GetHeartAndStars ()
	{
		Text heartText = heartPanel.transform.GetChild (1).gameObject.GetComponent<Text> ();
		heartText.text = "" + PlayerPrefs.GetInt ("TotalLives", 10);
		Text starText = starPanel.transform.GetChild (1).gameObject.GetComponent<Text> ();
		starText.text = "" + PlayerPrefs.GetInt ("TotalStars", 0);

	}

	void Update ()
	{
		// On card 0 the previous button shows the back sprite, because Previous there leaves the
		// scene; the next button is hidden only on card 3.
		if (curCentered == allLevelDemos [0]) { //to city level
			prevBtnObjImageComponent.sprite = backImage;
			
		} else {

			prevBtnObjImageComponent.sprite = previousImage;

			if (curCentered == allLevelDemos [3]) {
				nextBtn.SetActive (false);
			} else {
				nextBtn.SetActive (true);
			}
		}
	}

	public void ShowHeartShop ()
	{
		ShopManager.ShowHeartShop ();
		SoundManager.PlayButtonClickSound ();
	}

	public void NextButtonClicked ()
	{
		
		// The press shrinks the button to 0.2 and the release restores it to 0.4; the previous
		// button uses the same pair of sizes.
		nextBtn.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
		SoundManager.PlayButtonClickSound ();
	}

	public void NextButtonReleased ()
	{
	
		nextBtn.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);

		// Buttons stay locked for the tween length so a second tap, on a button or a side card,
		// cannot start a move before curCentered and positions settle.
		if (!nextBtn.GetComponent<Button> ().interactable) {
			return;
		}
		DisableClicks ();
		Invoke ("EnableClicks", timeToAnimate);


		//FOR CENTER THINGS
		if (curCentered == allLevelDemos [0]) {
			
			// Cards are scaled by their distance from the centre: the centred card gets
			// centerScale, its neighbours 0.3, cards two away 0.225 and cards three away 0.16875,
			// each step being 0.75 of the one before (0.3 × 0.75 = 0.225).
			curCentered = allLevelDemos [1];
			backgrounds.ChangeToForest ();
			iTween.ScaleTo (allLevelDemos [0], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [1], iTween.Hash ("scale", new Vector3 (centerScale, centerScale, centerScale), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [2], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [3], iTween.Hash ("scale", new Vector3 (0.225f, 0.225f, 0.225f), "time", timeToAnimate, "easetype", easing));
		} else if (curCentered == allLevelDemos [1]) {
			
			curCentered = allLevelDemos [2];
			backgrounds.ChangeToDesert ();
			iTween.ScaleTo (allLevelDemos [0], iTween.Hash ("scale", new Vector3 (0.225f, 0.225f, 0.225f), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [1], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [2], iTween.Hash ("scale", new Vector3 (centerScale, centerScale, centerScale), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [3], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
		} else if (curCentered == allLevelDemos [2]) {
			 
			curCentered = allLevelDemos [3];
			backgrounds.ChangeToCityOrMore ();
			iTween.ScaleTo (allLevelDemos [0], iTween.Hash ("scale", new Vector3 (0.16875f, 0.16875f, 0.16875f), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [1], iTween.Hash ("scale", new Vector3 (0.225f, 0.225f, 0.225f), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [2], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
			iTween.ScaleTo (allLevelDemos [3], iTween.Hash ("scale", new Vector3 (centerScale, centerScale, centerScale), "time", timeToAnimate, "easetype", easing));
		} else {
			print ("stop it");
		}

		//FOR DOTS AT BOTTOM
		iTween.MoveTo (blackDot, iTween.Hash ("x", blackDot.transform.localPosition.x + 40, "time", timeToAnimate, "easetype", easing, "islocal", true));

		//FOR ALL LEVEL DEMOS MOVEMENT
		for (int i = 0; i < allLevelDemos.Length; i++) {
			// Each step shifts all cards by 400 from their current local x, so after two Next
			// steps every card sits 800 to the left of where it started.
			iTween.MoveTo (allLevelDemos [i], iTween.Hash ("x", allLevelDemos [i].transform.localPosition.x - 400, "time", timeToAnimate, "easetype", easing, "islocal", true));

		}




	}

	public void PreviousButtonClicked ()
	{
		prevBtnObjImageComponent.gameObject.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
		SoundManager.PlayButtonClickSound ();
	}

	public void PreviousButtonReleased ()
	{

		prevBtnObjImageComponent.gameObject.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);

		// The lock is read from nextBtn's interactable flag, since DisableClicks and EnableClicks
		// always set both buttons together.
		if (!nextBtn.GetComponent<Button> ().interactable) {
			return;
		}
		DisableClicks ();
		Invoke ("EnableClicks", timeToAnimate);
		// Nothing lies to the left of card 0, so Previous there returns to the start scene instead
		// of moving the carousel.
		if (curCentered != allLevelDemos [0]) {
			if (curCentered == allLevelDemos [3]) {

				curCentered = allLevelDemos [2];
				backgrounds.ChangeToDesert ();
				iTween.ScaleTo (allLevelDemos [0], iTween.Hash ("scale", new Vector3 (0.225f, 0.225f, 0.225f), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [1], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [2], iTween.Hash ("scale", new Vector3 (centerScale, centerScale, centerScale), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [3], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
			} else if (curCentered == allLevelDemos [2]) {
				
				curCentered = allLevelDemos [1];
				backgrounds.ChangeToForest ();
				iTween.ScaleTo (allLevelDemos [0], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [1], iTween.Hash ("scale", new Vector3 (centerScale, centerScale, centerScale), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [2], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [3], iTween.Hash ("scale", new Vector3 (0.225f, 0.225f, 0.225f), "time", timeToAnimate, "easetype", easing));
			} else if (curCentered == allLevelDemos [1]) {
				
				curCentered = allLevelDemos [0];
				backgrounds.ChangeToCityOrMore ();
				iTween.ScaleTo (allLevelDemos [0], iTween.Hash ("scale", new Vector3 (centerScale, centerScale, centerScale), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [1], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [2], iTween.Hash ("scale", new Vector3 (0.225f, 0.225f, 0.225f), "time", timeToAnimate, "easetype", easing));
				iTween.ScaleTo (allLevelDemos [3], iTween.Hash ("scale", new Vector3 (0.16875f, 0.16875f, 0.16875f), "time", timeToAnimate, "easetype", easing));
			}

			//FOR DOTS AT BOTTOM
			iTween.MoveTo (blackDot, iTween.Hash ("x", blackDot.transform.localPosition.x - 40, "time", timeToAnimate, "easetype", easing, "islocal", true));

			//FOR ALL LEVEL DEMOS MOVEMENT
			for (int i = 0; i < allLevelDemos.Length; i++) {
				iTween.MoveTo (allLevelDemos [i], iTween.Hash ("x", allLevelDemos [i].transform.localPosition.x + 400, "time", timeToAnimate, "easetype", easing, "islocal", true));

			}
		} else { //to start scene
			
			

			SimpleSceneFader.ChangeSceneWithFade ("Start");
		}

	}

	public void LoadCityLevel ()
	{
		// The city card comes first, so when it is not centred it lies to the left, and Previous
		// moves toward it.
		if (curCentered == allLevelDemos [0]) {
			SoundManager.PlayButtonClickSound ();
		
			SimpleSceneFader.ChangeSceneWithFade ("City_Level_Select");
		} else {
			PreviousButtonReleased ();
		}
	}

	public void LoadForestLevel ()
	{
		if (curCentered == allLevelDemos [1]) {
			// A centred forest card opens its scene only when IsForestUnlocked is 1; otherwise
			// only a log line is written.
			if (PlayerPrefs.GetInt ("IsForestUnlocked", 0) == 1) {
				SoundManager.PlayButtonClickSound ();
			
				SimpleSceneFader.ChangeSceneWithFade ("Forest_Level_Select");
			} else {
				Debug.Log ("unlock this level with hearts.");
			}
		} else if ((allLevelDemos [1].GetComponent<RectTransform> ().anchoredPosition.x > 0)) {
			NextButtonReleased ();
		} else {
			PreviousButtonReleased ();
		}
		
	}

	public void LoadDesertLevel ()
	{
		if (curCentered == allLevelDemos [2]) {
			if (PlayerPrefs.GetInt ("IsDesertUnlocked", 0) == 1) {
				SoundManager.PlayButtonClickSound ();
				SimpleSceneFader.ChangeSceneWithFade ("Desert_Level_Select");
			} else {
				Debug.Log ("unlock this level with hearts.");
			}
		} else if ((allLevelDemos [2].GetComponent<RectTransform> ().anchoredPosition.x > 0)) {
			NextButtonReleased ();
		} else {
			PreviousButtonReleased ();
		}
	}

	public void LoadMoreButton ()
	{
		// The more card comes last, so when it is not centred it lies to the right, and Next moves
		// toward it.
		if (curCentered == allLevelDemos [3]) {
			SoundManager.PlayButtonClickSound ();
			Debug.Log ("More games to be loaded");
			AllAdsManager.ShowMoreGames ();
		} else {
			NextButtonReleased ();
		}
	}

	/// <summary>
	/// Called by both release handlers before they start tweens; Invoke later calls EnableClicks by
	/// its name as a string, so that method's name must stay as written.
	/// </summary>
	void DisableClicks ()
	{
		nextBtn.GetComponent<Button> ().interactable = false;
		prevBtnObjImageComponent.gameObject.GetComponent<Button> ().interactable = false;
	}

	void EnableClicks ()
	{
		nextBtn.GetComponent<Button> ().interactable = true;
		prevBtnObjImageComponent.gameObject.GetComponent<Button> ().interactable = true;
	}
}
