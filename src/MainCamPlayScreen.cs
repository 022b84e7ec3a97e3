using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class MainCamPlayScreen : MonoBehaviour
{
	private Transform player;
	public GameObject faceMarker;
	public GameObject firstRedMark;
	public GameObject secondRedMark;
	public GameObject firstCheckPoint;
	public GameObject secondCheckPoint;
	public GameObject startMarker;
	public GameObject endMarker;
	public GameObject pausePanel;
	public static bool isPaused = false;
	public GameObject[] buttonsToDisableOnPause;
	public GameObject completePanel;
	public GameObject failPanel;
	public GameObject[] disableOnComplete;
	private float lengthOfStage;
	public Text scoreText;
	[HideInInspector]
	public int currentScore = 0;
	public string levelName;
	public int levelNumber;
	public GameObject ollieText;
	public GameObject shoveitText;
	public GameObject kickflipText;
	public GameObject slideText;
	public Text curStarsText;
	public Text curTrophiesText;
	public Text curLivesText;
	public Sprite winImage;
	private int checkPointsCompleted;
	private int starsOnCheckPoint;
	private int trophyOnCheckPoint;
	private int scoreOnCheckPoint;
	private bool isWentDown;

	// Skipping & Save Me Price
	private int saveMePrice = 1;
	private int skipLevelPrice = 25;

	// IOS & Android Links
	private string IOS_LINK = "http://itunes.apple.com/app/id0000000000";
	private string ANDROID_LINK = "https://play.google.com/store/apps/details?id=com.example.skater";


	void Start ()
	{
		GetEditorGameObjects ();

		isPaused = false;
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		lengthOfStage = endMarker.transform.position.x - startMarker.transform.position.x;

		RepositionRedMarks ();
		GetHeartAndStars ();
		// INVOKE THIS BECAUSE LEVELS OBJECT ARE NOT INSTANTIATED WHEN
		Invoke ("NameAndNumber", 0.5f);

		Invoke ("TrackLevelStartedEvent" , 1f);

		// reset all lives,stars,trophies on start
		PlayerPrefs.DeleteKey ("CurrentAllTrophies");
		PlayerPrefs.DeleteKey ("CurrentNoSlam");
		PlayerPrefs.DeleteKey ("CurrentAllStars");
		PlayerPrefs.DeleteKey ("CurrentStars");
		PlayerPrefs.DeleteKey ("CurrentTrophies");
		PlayerPrefs.DeleteKey ("CurrentLives");
		ChangeLifeTrophyStar ();
		CheckPointReached ();
		checkPointsCompleted = 0;

		// DESTROY MUSIC PREFAB
		if (GameObject.FindGameObjectWithTag ("StartMusic") != null) {
			Destroy (GameObject.FindGameObjectWithTag ("StartMusic"));
		}

		CheckForSound ();
		AllAdsManager.LoadInterstitial ();
		AllAdsManager.LoadBanner ();
		AllAdsManager.LoadVideo ();
		DeleteDoubleThings.DeleteNow ();

		CheckForBannerAndRepositionPanels ();
		AddClickListenersOnSkipLevelButton ();
		Invoke ("CheckAndEnableSkipLevelButton" , 3f);
	}

	void TrackLevelStartedEvent()
	{
		string platform = null;

		#if UNITY_ANDROID
		platform = "Android";
		#elif UNITY_WP8
		platform = "WindowsPhone8";
		#elif UNITY_IOS
		platform = "iOS";	
		#else
		platform = "Other";
		#endif

		Analytics.CustomEvent ("levelStarted" + levelName + "" + levelNumber + "" + platform);
	}

	void GetEditorGameObjects ()
	{
		// GET GUI
		GameObject gamePlayGuiGameObject = GameObject.Find ("GamePlay GUI");
        faceMarker = gamePlayGuiGameObject.transform.GetChild (2).GetChild(2).gameObject;
        firstRedMark = gamePlayGuiGameObject.transform.GetChild (2).GetChild(0).gameObject;
        secondRedMark = gamePlayGuiGameObject.transform.GetChild (2).GetChild (1).gameObject;
        startMarker = GameObject.Find ("Starting Segment").transform.GetChild (0).gameObject;

        pausePanel = gamePlayGuiGameObject.transform.GetChild(9).gameObject;
        completePanel = gamePlayGuiGameObject.transform.GetChild (10).gameObject;
        failPanel = gamePlayGuiGameObject.transform.GetChild (11).gameObject;

        scoreText = gamePlayGuiGameObject.transform.GetChild (6).GetChild(1).gameObject.GetComponent<Text> ();
        curStarsText = gamePlayGuiGameObject.transform.GetChild (1).GetChild(2).GetChild(0).gameObject.GetComponent<Text> ();
        curTrophiesText = gamePlayGuiGameObject.transform.GetChild (1).GetChild(1).GetChild(0).gameObject.GetComponent<Text> ();
        curLivesText = gamePlayGuiGameObject.transform.GetChild (1).GetChild (0).GetChild (0).gameObject.GetComponent<Text> ();

        ollieText = gamePlayGuiGameObject.transform.GetChild (8).GetChild(0).gameObject;
        shoveitText = gamePlayGuiGameObject.transform.GetChild (8).GetChild(1).gameObject;
        kickflipText = gamePlayGuiGameObject.transform.GetChild (8).GetChild(2).gameObject;
        slideText = gamePlayGuiGameObject.transform.GetChild (8).GetChild(3).gameObject;

         List<GameObject> checkpoints = new List<GameObject>();
        GameObject environment = GameObject.Find("Environment");
        for (int n = 0; n < environment.transform.childCount; n++) {
			GameObject currentObj = environment.transform.GetChild (n).gameObject;

			if (currentObj.name.Contains ("Checkpoint")) {
				// FOUND CHECKPOINT
				checkpoints.Add(currentObj);

			} else if (currentObj.name.Contains ("End Point")) {
				// FOUND END POINT
				endMarker = currentObj;
			}
		}

       

        // ARRANGE CHECKPOINTS
        if (checkpoints.Count == 2) {
            if (checkpoints [0].transform.position.x < checkpoints [1].transform.position.x) {
                // CHECKPOINTS IN ORDER
                firstCheckPoint = checkpoints [0];
                secondCheckPoint = checkpoints [1];

            } 
            else {
                // CHEKCPOINTS IN REVERSE ORDER
                firstCheckPoint = checkpoints [1];
                secondCheckPoint = checkpoints [0];
            }
        } 
        else{
            Debug.Log ("all checkpoints were not found.");
        }
    }

    void CheckForSound()
    {
        AudioSource audioSource = GetComponent<AudioSource> ();

        if (PlayerPrefs.GetInt ("IsSound", 1) == 0) {
            audioSource.volume= 0f;
        } 
        else {
            audioSource.volume = 0.8f;
        }
    }

    void Update ()
    {
        RepositionFaceMarker ();
        UpdateScoreText ();
    }

    public void CheckForBannerAndRepositionPanels()
    {
            if (AllAdsManager.banner != null && AllAdsManager.banner.IsOnScreen && isWentDown == false) {
                // REPOSITION KICK FLIP AND OTHER TEXTS IN GAME PLAY GUI
                float bannerHeight = AllAdsManager.banner.height;
                RectTransform gamePlayCanvasRect = GameObject.Find ("GamePlay GUI").GetComponent<RectTransform> ();
                float bannerHeightRelativeToCanvas = bannerHeight * gamePlayCanvasRect.sizeDelta.y / Screen.height;
                if (bannerHeight > 0) {
                    GameObject gamePlayGuiGameObject = GameObject.Find ("GamePlay GUI");
                    for (int j = 0; j < 3; j++) {
                        GameObject currentObjectToMove = gamePlayGuiGameObject.transform.GetChild (j).gameObject;
                        Vector3 currentPos = currentObjectToMove.GetComponent<RectTransform> ().anchoredPosition3D;
                        Vector3 newPos = new Vector3 (currentPos.x, currentPos.y - bannerHeightRelativeToCanvas, currentPos.z);
                        currentObjectToMove.GetComponent<RectTransform> ().anchoredPosition3D = newPos;
                    }

                    // REPOSITION SCORE COUNTER
                    GameObject scorePanel = gamePlayGuiGameObject.transform.GetChild (6).gameObject;
                    Vector3 currentScorePos = scorePanel.GetComponent<RectTransform> ().anchoredPosition3D;
                    Vector3 newScorePos = new Vector3 (currentScorePos.x, currentScorePos.y - bannerHeightRelativeToCanvas, currentScorePos.z);
                    scorePanel.GetComponent<RectTransform> ().anchoredPosition3D = newScorePos;
                    isWentDown = true;
                }
            }
    }

    void ChangeLifeTrophyStar() {
        curStarsText.text = "X " + PlayerPrefs.GetInt ("CurrentStars", 0);
        curTrophiesText.text = "X " + PlayerPrefs.GetInt ("CurrentTrophies", 0);
        curLivesText.text = "X " + PlayerPrefs.GetInt ("CurrentLives", 3);
    }

    public void StarWasCollected() {
        SoundManager.PlayStarCollectedSound ();
        int curStarsToShow = PlayerPrefs.GetInt ("CurrentStars", 0);
        curStarsToShow++;
        PlayerPrefs.SetInt ("CurrentStars", curStarsToShow);
        ChangeLifeTrophyStar ();
        AddScore (500);
        PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars", 0) + 1);
    }
    public void TrophyWasCollected() {
        SoundManager.PlayTrophyCollectedSound ();
        int curTrophiesToShow = PlayerPrefs.GetInt ("CurrentTrophies", 0);
        curTrophiesToShow++;
        PlayerPrefs.SetInt ("CurrentTrophies", curTrophiesToShow);
        ChangeLifeTrophyStar ();
        AddScore (1000);
    }

    public void OlliePerformed() {
        float animationTime = 0.5f;
        ollieText.SetActive (true);
        iTween.ScaleFrom (ollieText, iTween.Hash ("scale", new Vector3(0,0,0), "easetype", iTween.EaseType.spring, "time" , animationTime , "islocal" , true));
        Invoke ("DisableOllieText", animationTime);
    }
    void DisableOllieText() {
        ollieText.SetActive (false);
        AddScore (300);
    }

    public void ShoveItPerformed() {
        float animationTime = 0.5f;
        float delayTime = 0.1f;
        shoveitText.SetActive (true);
        iTween.RotateBy (shoveitText, iTween.Hash ("x", 0f, "y", 2f, "z", 0f, "time", animationTime, "delay", delayTime, "islocal", true, "easetype", iTween.EaseType.spring));
        Invoke ("DisableShoveItText", animationTime + delayTime);
    }
    void DisableShoveItText() {
        shoveitText.SetActive (false);
        AddScore (300);
    }

    public void KickFlipPerformed() {
        float animationTime = 0.5f;
        float delayTime = 0.1f;
        kickflipText.SetActive (true);
        iTween.RotateBy (kickflipText, iTween.Hash ("x", 2f, "y", 0f, "z", 0f, "time", animationTime, "delay", delayTime, "islocal", true, "easetype", iTween.EaseType.spring));
        Invoke ("DisableKickFlipText", animationTime + delayTime);
    }
    void DisableKickFlipText() {
        kickflipText.SetActive (false);
        AddScore (300);
    }

    public void SlidePerformed() {
        SoundManager.PlayOnRailingSound ();
        float animationTime = 0.5f;
        float delayTime = 0.1f;
        slideText.SetActive (true);
        iTween.RotateBy (slideText, iTween.Hash ("x", 0f, "y", 0f, "z", 2f, "time", animationTime, "delay", delayTime, "islocal", true, "easetype", iTween.EaseType.spring));
        Invoke ("DisableSlideText", animationTime + delayTime);
    }
    void DisableSlideText() {
        slideText.SetActive (false);
        AddScore (500);
    }

    public void AddScore(int scoreToAdd) {
        currentScore += scoreToAdd;
        UpdateScoreText ();
    }

    void NameAndNumber() {
        // GET THE LEVEL NAME AND NUMBER
        levelName = GetComponent<GetNameNumberCamRatio> ().levellName;
        levelNumber = GetComponent<GetNameNumberCamRatio> ().levelNumber;
        Destroy (GetComponent<GetNameNumberCamRatio> ());
    }

    void RepositionRedMarks() {
        float currCheckDiffOne = firstCheckPoint.transform.position.x - startMarker.transform.position.x;
        float redXneedWithReferenceToScreenOne = -272.5f + (currCheckDiffOne * 545 / lengthOfStage);
        firstRedMark.transform.localPosition = new Vector3 (redXneedWithReferenceToScreenOne, firstRedMark.transform.localPosition.y, firstRedMark.transform.localPosition.z);
        // SEC
        float currCheckDiffTwo = secondCheckPoint.transform.position.x - startMarker.transform.position.x;
        float redXneedWithReferenceToScreenTwo = -272.5f + (currCheckDiffTwo * 545 / lengthOfStage);
        secondRedMark.transform.localPosition = new Vector3 (redXneedWithReferenceToScreenTwo, secondRedMark.transform.localPosition.y, secondRedMark.transform.localPosition.z);
    }

    void RepositionFaceMarker() {
        float curPosDiff = player.position.x - startMarker.transform.position.x;

        float newXPosNeeded = -272.5f + (curPosDiff * 545 / lengthOfStage);
        faceMarker.transform.localPosition = new Vector3 (newXPosNeeded, faceMarker.transform.localPosition.y, faceMarker.transform.localPosition.z);
    }

    void UpdateScoreText() {
        scoreText.text = string.Empty + currentScore + "\nLEVEL - " + levelNumber;
    }

    // PAUSE BUTTON CLICKED
    public void PauseButton() {
        SoundManager.PlayButtonClickSound ();
        pausePanel.SetActive (true);
        isPaused = true;
        iTween.ScaleFrom (pausePanel, iTween.Hash ("scale", new Vector3(0f,0f,0f), "time", 0.5f, "easetype", iTween.EaseType.spring , "ignoretimescale" , true));
        for (int i = 0; i < buttonsToDisableOnPause.Length; i++) {
            buttonsToDisableOnPause [i].SetActive (false);
        }
        Time.timeScale = 0f;
    }

    // PAUSE PANEL
    public void PausePanelResumeButtonClicked() {
        GameObject resumeButton = pausePanel.transform.GetChild (1).gameObject; 
        Vector3 currentScale = resumeButton.transform.localScale;
        resumeButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void PausePanelResumeButtonReleased() {
        GameObject resumeButton = pausePanel.transform.GetChild (1).gameObject; 
        Vector3 currentScale = resumeButton.transform.localScale;
        resumeButton.transform.localScale = currentScale * 2f;
        iTween.ScaleTo (pausePanel, iTween.Hash ("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "GameResumed" , "oncompletetarget" , gameObject , "ignoretimescale" , true));
    }
    public void GameResumed() {
        pausePanel.SetActive (false);
        isPaused = false;
        pausePanel.transform.localScale = new Vector3 (1, 1, 1);
        for (int i = 0; i < buttonsToDisableOnPause.Length; i++) {
            buttonsToDisableOnPause [i].SetActive (true);
        }
        Time.timeScale = 1f;
    }
    public void PausePanelRestartClicked() {
        GameObject restartButton = pausePanel.transform.GetChild (2).gameObject; 
        Vector3 currentScale = restartButton.transform.localScale;
        restartButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void PausePanelRestartReleased() {
        GameObject restartButton = pausePanel.transform.GetChild (2).gameObject; 
        Vector3 currentScale = restartButton.transform.localScale;
        restartButton.transform.localScale = currentScale * 2f;
        // RESTART SCENE
        string activeSceneName = SceneManager.GetActiveScene().name;
        Time.timeScale = 1f;
        SimpleSceneFader.ChangeSceneWithFade (activeSceneName);
    }
    public void PausePanelHomeClicked() {
        GameObject homeButton = pausePanel.transform.GetChild (3).gameObject; 
        Vector3 currentScale = homeButton.transform.localScale;
        homeButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void PausePanelHomeReleased() {
        GameObject homeButton = pausePanel.transform.GetChild (3).gameObject; 
        Vector3 currentScale = homeButton.transform.localScale;
        homeButton.transform.localScale = currentScale * 2f;
        // GO TO START SCENE
        Time.timeScale = 1f;
        SimpleSceneFader.ChangeSceneWithFade ("Start");
    }

    // WIN PANEL
    public void EndRestartClicked() {
        GameObject restartButton = completePanel.transform.GetChild (6).gameObject; 
        Vector3 currentScale = restartButton.transform.localScale;
        restartButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void EndRestartReleased() {
        GameObject restartButton = completePanel.transform.GetChild (6).gameObject; 
        Vector3 currentScale = restartButton.transform.localScale;
        restartButton.transform.localScale = currentScale * 2f;
        // RESTART SCENE
        string activeSceneName = SceneManager.GetActiveScene().name;
        SimpleSceneFader.ChangeSceneWithFade (activeSceneName);
    }
    public void EndHomeClicked() {
        GameObject homeButton = completePanel.transform.GetChild (7).gameObject; 
        Vector3 currentScale = homeButton.transform.localScale;
        homeButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void EndHomeReleased() {
        GameObject homeButton = completePanel.transform.GetChild (7).gameObject; 
        Vector3 currentScale = homeButton.transform.localScale;
        homeButton.transform.localScale = currentScale * 2f;
        // GO TO START SCENE
        SimpleSceneFader.ChangeSceneWithFade ("Start");
    }
    public void EndNextClicked() {
        GameObject nextButton = completePanel.transform.GetChild (8).gameObject; 
        Vector3 currentScale = nextButton.transform.localScale;
        nextButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void EndNextReleased() {
        GameObject nextButton = completePanel.transform.GetChild (8).gameObject; 
        Vector3 currentScale = nextButton.transform.localScale;
        nextButton.transform.localScale = currentScale * 2f;

        int nextLevelNum = levelNumber + 1;
        string nextLevelName = nextLevelNum <= 30 ? string.Empty + levelName + "_Level_" + nextLevelNum : "Start";
        SimpleSceneFader.ChangeSceneWithFade (nextLevelName);
    }
    public void EndMoreGamesClicked() {
        GameObject moreGamesButton = completePanel.transform.GetChild (9).gameObject; 
        Vector3 currentScale = moreGamesButton.transform.localScale;
        moreGamesButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void EndMoreGamesReleased() {
        GameObject moreGamesButton = completePanel.transform.GetChild (9).gameObject; 
        Vector3 currentScale = moreGamesButton.transform.localScale;
        moreGamesButton.transform.localScale = currentScale * 2f;
        AllAdsManager.ShowMoreGames ();
    }
    public void EndShareClicked() {
        GameObject shareButton = completePanel.transform.GetChild (10).gameObject; 
        Vector3 currentScale = shareButton.transform.localScale;
        shareButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void EndShareReleased() {
        GameObject shareButton = completePanel.transform.GetChild (10).gameObject; 
        Vector3 currentScale = shareButton.transform.localScale;
        shareButton.transform.localScale = currentScale * 2f;
        // SHOW SHARE INTENT
        AndroidSocialGate.StartShareIntent("Share via...", "I am enjoying this skating game. I have collected " + PlayerPrefs.GetInt("TotalStars", 0) + " stars & completed " + PlayerPrefs.GetInt("CityCurrentLevel", 1) + " levels. Can you beat me ?" + "\n" + "#TheSkaterBoy" + "\nAndroid = " + ANDROID_LINK + "\niOS = "+ IOS_LINK, string.Empty);
        Analytics.CustomEvent ("sharedLevelCompleteAndroid");
    }

    // FAIL PANEL
    public void FailShareClicked() {
        GameObject shareButton = failPanel.transform.GetChild (4).gameObject; 
        Vector3 currentScale = shareButton.transform.localScale;
        shareButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void FailShareReleased() {
        GameObject shareButton = failPanel.transform.GetChild (4).gameObject; 
        Vector3 currentScale = shareButton.transform.localScale;
        shareButton.transform.localScale = currentScale * 2f;
        // SHOW SHARE INTENT
        AndroidSocialGate.StartShareIntent("Share via...", "I am enjoying this skating game. I have collected " + PlayerPrefs.GetInt("TotalStars", 0) + " stars & completed " + PlayerPrefs.GetInt("CityCurrentLevel", 1) + " levels. Can you beat me ?" + "\n" + "#TheSkaterBoy" + "\nAndroid = " + ANDROID_LINK + "\niOS = "+ IOS_LINK, string.Empty);
        Analytics.CustomEvent ("sharedLevelFailAndroid");
    }

    public void FailRestartClicked() {
        GameObject restartButton = failPanel.transform.GetChild (5).gameObject; 
        Vector3 currentScale = restartButton.transform.localScale;
        restartButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void FailRestartReleased() {
        GameObject restartButton = failPanel.transform.GetChild (5).gameObject; 
        Vector3 currentScale = restartButton.transform.localScale;
        restartButton.transform.localScale = currentScale * 2f;
        // RESTART SCENE
        string activeSceneName = SceneManager.GetActiveScene().name;
        SimpleSceneFader.ChangeSceneWithFade (activeSceneName);
    }
    public void FailHomeClicked() {
        GameObject homeButton = failPanel.transform.GetChild (6).gameObject; 
        Vector3 currentScale = homeButton.transform.localScale;
        homeButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void FailHomeReleased() {
        GameObject homeButton = failPanel.transform.GetChild (6).gameObject; 
        Vector3 currentScale = homeButton.transform.localScale;
        homeButton.transform.localScale = currentScale * 2f;
        // GO TO START SCENE
        SimpleSceneFader.ChangeSceneWithFade ("Start");
    }
    public void FailMoreGameClicked() {
        GameObject moreGameButton = failPanel.transform.GetChild (7).gameObject; 
        Vector3 currentScale = moreGameButton.transform.localScale;
        moreGameButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void FailMoreGameReleased() {
        GameObject moreGameButton = failPanel.transform.GetChild (7).gameObject; 
        Vector3 currentScale = moreGameButton.transform.localScale;
        moreGameButton.transform.localScale = currentScale * 2f;
        AllAdsManager.ShowMoreGames ();
    }
    public void FailSaveMeClicked() {
        GameObject saveMeButton = failPanel.transform.GetChild (3).GetChild(1).gameObject; 
        Vector3 currentScale = saveMeButton.transform.localScale;
        saveMeButton.transform.localScale = currentScale / 2f;
        SoundManager.PlayButtonClickSound ();
    }
    public void FailSaveMeReleased() {
        GameObject saveMeButton = failPanel.transform.GetChild (3).GetChild(1).gameObject; 
        Vector3 currentScale = saveMeButton.transform.localScale;
        saveMeButton.transform.localScale = currentScale * 2f;

		int totalLives = PlayerPrefs.GetInt ("TotalLives", 10);
		totalLives -= (saveMePrice / 2);
		PlayerPrefs.SetInt ("TotalLives", totalLives);

		// TRACK EVENT
		int tempPrice = saveMePrice / 2;

		GetHeartAndStars ();
        CheckAndEnableSaveMeButton();
        for (int i = 0; i < disableOnComplete.Length; i++) {
            disableOnComplete [i].SetActive (true);
        }
        failPanel.SetActive (false);
        StartFromLastCheckPoint ();

		string platform = null;

		#if UNITY_ANDROID
		platform = "Android";
		#elif UNITY_WP8
		platform = "WindowsPhone8";
		#elif UNITY_IOS
		platform = "iOS";	
		#else
		platform = "Other";
		#endif

		Analytics.CustomEvent ("saveMeOn" + levelName + "" + levelNumber + "" + platform , new Dictionary<string, object>
			{
				{ "saveMePrice", tempPrice}
			});
    }

	// SKIP LEVEL
	public void FailSkipLevelClicked() {
		GameObject skipLevelButton = failPanel.transform.GetChild (10).GetChild(1).gameObject; 
		Vector3 currentScale = skipLevelButton.transform.localScale;
		skipLevelButton.transform.localScale = currentScale / 2f;
		SoundManager.PlayButtonClickSound ();
	}
	public void FailSkipLevelReleased() {
		GameObject skipLevelButton = failPanel.transform.GetChild (10).GetChild(1).gameObject; 
		Vector3 currentScale = skipLevelButton.transform.localScale;
		skipLevelButton.transform.localScale = currentScale * 2f;
		SoundManager.PlayButtonClickSound ();
		SkipTheLevelNow ();
	}
	void SkipTheLevelNow()
	{
		int totalLives = PlayerPrefs.GetInt ("TotalLives", 10);
		totalLives -= skipLevelPrice;
		PlayerPrefs.SetInt ("TotalLives", totalLives);

		string platform = null;

		#if UNITY_ANDROID
		platform = "Android";
		#elif UNITY_WP8
		platform = "WindowsPhone8";
		#elif UNITY_IOS
		platform = "iOS";	
		#else
		platform = "Other";
		#endif

		Analytics.CustomEvent ("skippedLevel" + levelName + "" + levelNumber + "" + platform , new Dictionary<string, object>
			{
				{ "skipPrice", skipLevelPrice}
			});

		GetHeartAndStars ();
		UnlockNextLevel ();

		// Load Next level
		int nextLevelNum = levelNumber + 1;
		if (nextLevelNum <= 30) {
			string nextLevelName = string.Empty + levelName + "_Level_" + nextLevelNum;
			SimpleSceneFader.ChangeSceneWithFade (nextLevelName);
		} else {
			SimpleSceneFader.ChangeSceneWithFade ("Start");
		}	
	}
	 
    // WIN THE LEVEL
    public void LevelComplete() {
        // SHOW WIN PANEL
        if (!completePanel.activeSelf) {
            completePanel.SetActive (true);
            SoundManager.PlayWinSound ();
            ShopManager.ReportStarsToLeaderboard ();

            if (AllAdsManager.banner != null && AllAdsManager.banner.IsOnScreen) {
                float bannerHeight = AllAdsManager.banner.height;
                RectTransform gamePlayCanvasRect = GameObject.Find ("GamePlay GUI").GetComponent<RectTransform> ();
                float bannerHeightRelativeToCanvas = bannerHeight * gamePlayCanvasRect.sizeDelta.y / Screen.height;

                // SUBTRACT CENTER 
                float panelHeight = completePanel.GetComponent<RectTransform> ().sizeDelta.y;
                float centerHole = (gamePlayCanvasRect.sizeDelta.y - panelHeight) / 2;
                bannerHeightRelativeToCanvas = bannerHeightRelativeToCanvas - centerHole;

                if (bannerHeight > 0) {
                    // MOVE THE WIN PANEL BELOW THE BANNER
                    Vector3 currentPos = completePanel.GetComponent<RectTransform> ().anchoredPosition3D;
                    completePanel.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (currentPos.x, -bannerHeightRelativeToCanvas, currentPos.z);
                }
            }
            iTween.ScaleFrom (completePanel, iTween.Hash ("scale", new Vector3(0f,0f,0f), "time", 0.5f, "easetype", iTween.EaseType.spring));

            // DISABLE OTHER PANELS
            for (int i = 0; i < disableOnComplete.Length; i++) {
                disableOnComplete [i].SetActive (false);
            }

            // CHECK FOR BEST SCORE
            if (currentScore >= PlayerPrefs.GetInt (string.Empty + levelName + "" + levelNumber + "BestScore", 0)) {
                PlayerPrefs.SetInt (string.Empty + levelName + "" + levelNumber + "BestScore", currentScore);
            }
            // SHOW CURRENT SCORE
            Text currentScoreText = completePanel.transform.GetChild (4).GetChild(0).gameObject.GetComponent<Text> ();
            currentScoreText.text = string.Empty + currentScore;
            // SHOW BEST SCORE
            Text bestScoreText = completePanel.transform.GetChild (5).GetChild(0).gameObject.GetComponent<Text> ();
            bestScoreText.text = string.Empty + PlayerPrefs.GetInt(string.Empty + levelName + "" + levelNumber + "BestScore", 0);

            PlayerThingsOnWin ();
            GetHeartAndStars ();
            CheckCurrentAchievements ();
            // ANIMATE TROPHY,NO SLAM AND STARS..
            AnimateTrophyHeartStar ();
            // SAVE NEXT LEVEL UNLOCKED
            Invoke ("UnlockNextLevel", 1f);

            // ASK FOR REVIEW
            if(levelNumber % 3 == 0 && PlayerPrefs.GetInt("AlreadyReviewed" , 0) == 0)
            {
                Invoke ("AskForReview", 1f);
            }

            // SHOW ADS IF NO PDS
            else if(PlayerPrefs.GetInt ("PdsRemoved" , 0) == 0)
            {
				Invoke ("ShowWinAds", 0.5f);

				if (AdColony.IsV4VCAvailable (AllAdsManager.ADCOLONY_ZONE_ID)) {
					Invoke ("ShowVideoAdDialogBox", 1f);
				}
            }

			string platform = null;

			#if UNITY_ANDROID
			platform = "Android";
			#elif UNITY_WP8
			platform = "WindowsPhone8";
			#elif UNITY_IOS
			platform = "iOS";	
			#else
			platform = "Other";
			#endif

			Analytics.CustomEvent ("levelCompleted" + levelName + "" + levelNumber + "" + platform);

        } else {
            Debug.Log ("already actived win panel");
        }
    }

	void ShowVideoAdDialogBox () {
		DialogManager.CreateDialogBox ("Free Gift", "Would you like to watch a video & receive a FREE HEART ?" , "VideoAdDialogOKButton" , gameObject);
	}

    // UNLOCK NEXT LEVEL
    void UnlockNextLevel() {
        int nextLevelToUnlock = levelNumber + 1;
        if (nextLevelToUnlock <= 30) {
            if (PlayerPrefs.GetInt (string.Empty + levelName + "" + nextLevelToUnlock + "Unlocked", 0) == 0) {
                // UNLOCK THIS LEVEL
                PlayerPrefs.SetInt (string.Empty + levelName + "" + nextLevelToUnlock + "Unlocked", 1);
            }
        }

        // ALL STARS
        // min stars needed
        int minStarsToCollect = 15;
        if(levelNumber <= 5) {
            minStarsToCollect = 15;
        }
        else if(6 <= levelNumber && levelNumber <= 10) {
            minStarsToCollect = 20;
        }
        else if(11 <= levelNumber && levelNumber <= 15) {
            minStarsToCollect = 25;
        }
        else if(16 <= levelNumber && levelNumber <= 20) {
            minStarsToCollect = 30;
        }
        else if(21 <= levelNumber && levelNumber <= 25) {
            minStarsToCollect = 40;
        }
        else if(26 <= levelNumber && levelNumber <= 30) {
            minStarsToCollect = 50;
        }
        if(PlayerPrefs.GetInt("CurrentStars" , 0) == minStarsToCollect) {
            PlayerPrefs.SetInt (string.Empty + levelName + "" + levelNumber + "AllStars", 1);
        }

        // ALL TROPHIES
        if(PlayerPrefs.GetInt("CurrentTrophies" , 0) == 5) {
            PlayerPrefs.SetInt (string.Empty + levelName + "" + levelNumber + "AllTrophies", 1);
        }

        // NO SLAM
        if(PlayerPrefs.GetInt("CurrentLives" , 3) == 3) {
            PlayerPrefs.SetInt (string.Empty + levelName + "" + levelNumber + "NoSlam", 1);
        }

        // UNLOCK NEXT CURRENT LEVEL
        int currCityLevel = PlayerPrefs.GetInt (string.Empty + levelName + "CurrentLevel", 1);
        if (nextLevelToUnlock > currCityLevel && nextLevelToUnlock <= 30) {
            PlayerPrefs.SetInt (string.Empty + levelName + "CurrentLevel", nextLevelToUnlock);
        }
    }

    void ShowWinAds() {
        AllAdsManager.ShowInterstitial ();
    }

    // ASK FOR REVIEW EVERY 3 LEVEL COMPLETE
    void AskForReview()
    {
        DialogManager.CreateDialogBox ("Review Us.!", "We know that you love the game. Would you please take a moment & leave 5 star review for us on app store ?" , "ReviewNow" , gameObject);
    }
    void ReviewNow()
    {
        PlayerPrefs.SetInt ("AlreadyReviewed", 1);
        #if UNITY_IOS
        Application.OpenURL(IOS_LINK);
        #else
        Application.OpenURL(ANDROID_LINK);
        #endif
    }

    void PlayerThingsOnWin()
    {
        player.gameObject.GetComponent<Animator> ().enabled = false;
        player.gameObject.GetComponent<SpriteRenderer> ().sprite = winImage;
        BoxCollider2D playerCollider = player.gameObject.GetComponent<BoxCollider2D> ();
        playerCollider.size = new Vector2 (playerCollider.size.x, 2.6f);
        Vector3 currentPos = player.gameObject.transform.position;
        player.gameObject.transform.position = new Vector3 (currentPos.x, currentPos.y - 0.3f, currentPos.z);
        player.gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
        player.gameObject.GetComponent<Movement> ().minimumSpeed = 0f;
        Movement.isDead = true;
        Movement.isStarted = false;
    }

    void CheckCurrentAchievements()
    {
        // ALL STARS
        // min stars needed
        int minStarsToCollect = 15;
        if(levelNumber <= 5) {
            minStarsToCollect = 15;
        }
        else if(6 <= levelNumber && levelNumber <= 10) {
            minStarsToCollect = 20;
        }
        else if(11 <= levelNumber && levelNumber <= 15) {
            minStarsToCollect = 25;
        }
        else if(16 <= levelNumber && levelNumber <= 20) {
            minStarsToCollect = 30;
        }
        else if(21 <= levelNumber && levelNumber <= 25) {
            minStarsToCollect = 40;
        }
        else if(26 <= levelNumber && levelNumber <= 30) {
            minStarsToCollect = 50;
        }

        // CITY LEVEL COMPLETE
        switch(levelNumber) {
        case 5:
            {
                ShopManager.UnlockAchievement (ShopManager.achi_city_5);
                break;
            }
        case 10:
            {
                ShopManager.UnlockAchievement (ShopManager.achi_city_10);
                break;
            }
        case 15:
            {
                ShopManager.UnlockAchievement (ShopManager.achi_city_15);
                break;
            }
        case 20:
            {
                ShopManager.UnlockAchievement (ShopManager.achi_city_20);
                break;
            }
        case 25:
            {
                ShopManager.UnlockAchievement (ShopManager.achi_city_25);
                break;
            }
        case 30:
            {
                ShopManager.UnlockAchievement (ShopManager.achi_city_30);
                break;
            }
        }

        if(PlayerPrefs.GetInt("CurrentStars" , 0) == minStarsToCollect) {
            // FOR FULL GAME
            PlayerPrefs.SetInt ("CurrentAllStars", 1);
        }

        // ALL TROPHIES
        if(PlayerPrefs.GetInt("CurrentTrophies" , 0) == 5) {
            // FOR FULL GAME
            PlayerPrefs.SetInt ("CurrentAllTrophies", 1);

        }

        // NO SLAM
        if(PlayerPrefs.GetInt("CurrentLives" , 3) == 3) {
            // FOR FULL GAME
            PlayerPrefs.SetInt ("CurrentNoSlam", 1);
        }
    }
    void AnimateTrophyHeartStar()
    {
        GameObject trophyTick = completePanel.transform.GetChild(1).GetChild(1).gameObject;
        GameObject lifeTick = completePanel.transform.GetChild(2).GetChild(1).gameObject;
        GameObject starTick = completePanel.transform.GetChild(3).GetChild(1).gameObject;

        // TROPHY
        if (PlayerPrefs.GetInt ("CurrentAllTrophies", 0) == 1) {
            trophyTick.AddComponent<GUIEffects> ();
            trophyTick.GetComponent<GUIEffects> ().ApplyRandomEffects ();

            if (PlayerPrefs.GetInt ("AllTrophiesRewarded" + levelName + "" + levelNumber, 0) == 0) {
                GameObject trophyPlus = completePanel.transform.GetChild (1).GetChild (3).gameObject;
                trophyPlus.SetActive (true);
                Vector3 pos = new Vector3 (458.5f, 94.5f, 0f);
                iTween.ScaleFrom (trophyPlus, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 1f, "delay", 2f, "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.MoveTo (trophyPlus, iTween.Hash ("position", pos, "islocal", true, "time", 1f, "easetype", iTween.EaseType.spring, "delay", 3f));
                Invoke ("AddReward", 4f);
                Destroy (trophyPlus, 4f);
                PlayerPrefs.SetInt ("AllTrophiesRewarded" + levelName + "" + levelNumber, 1);

				string platform = null;

				#if UNITY_ANDROID
				platform = "Android";
				#elif UNITY_WP8
				platform = "WindowsPhone8";
				#elif UNITY_IOS
				platform = "iOS";	
				#else
				platform = "Other";
				#endif

				Analytics.CustomEvent ("allTrophy" + levelName + "" + levelNumber + "" + platform);
            }
        } 
        else {
            trophyTick.SetActive (false);
        }

        // NO SLAM
        if (PlayerPrefs.GetInt ("CurrentNoSlam", 0) == 1) {
            lifeTick.AddComponent<GUIEffects> ();
            lifeTick.GetComponent<GUIEffects> ().ApplyRandomEffects ();

            if (PlayerPrefs.GetInt ("NoSlamsRewarded" + levelName + "" + levelNumber, 0) == 0) {
                GameObject heartPlus = completePanel.transform.GetChild (2).GetChild (3).gameObject;
                heartPlus.SetActive (true);
                Vector3 pos = new Vector3 (258.5f, 94.5f, 0f);
                iTween.ScaleFrom (heartPlus, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 1f, "delay", 2f, "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.MoveTo (heartPlus, iTween.Hash ("position", pos, "islocal", true, "time", 1f, "easetype", iTween.EaseType.spring, "delay", 3f));
                Invoke ("AddReward", 4f);
                Destroy (heartPlus, 4f);
                PlayerPrefs.SetInt ("NoSlamsRewarded" + levelName + "" + levelNumber, 1);

				string platform = null;

				#if UNITY_ANDROID
				platform = "Android";
				#elif UNITY_WP8
				platform = "WindowsPhone8";
				#elif UNITY_IOS
				platform = "iOS";	
				#else
				platform = "Other";
				#endif

				Analytics.CustomEvent ("noSlam" + levelName + "" + levelNumber + "" + platform);
			}
        }
        else {
            lifeTick.SetActive (false);
        }

        // ALL STARS
        if (PlayerPrefs.GetInt ("CurrentAllStars", 0) == 1) {
            starTick.AddComponent<GUIEffects> ();
            starTick.GetComponent<GUIEffects> ().ApplyRandomEffects ();

            if (PlayerPrefs.GetInt ("AllStarsRewarded" + levelName + "" + levelNumber, 0) == 0) {
                GameObject starPlus = completePanel.transform.GetChild (3).GetChild (3).gameObject;
                starPlus.SetActive (true);
                Vector3 pos = new Vector3 (58.5f, 94.5f, 0f);
                iTween.ScaleFrom (starPlus, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 1f, "delay", 2f, "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.MoveTo (starPlus, iTween.Hash ("position", pos, "islocal", true, "time", 1f, "easetype", iTween.EaseType.spring, "delay", 3f));
                Invoke ("AddReward", 4f);
                Destroy (starPlus, 4f);
                PlayerPrefs.SetInt ("AllStarsRewarded" + levelName + "" + levelNumber, 1);

				string platform = null;

				#if UNITY_ANDROID
				platform = "Android";
				#elif UNITY_WP8
				platform = "WindowsPhone8";
				#elif UNITY_IOS
				platform = "iOS";	
				#else
				platform = "Other";
				#endif

				Analytics.CustomEvent ("allStar" + levelName + "" + levelNumber + "" + platform);
			}
        } 
        else {
            starTick.SetActive (false);
        }
    }
    void AddReward() {
        int totalLives = PlayerPrefs.GetInt ("TotalLives", 10);
        totalLives++;
        PlayerPrefs.SetInt ("TotalLives", totalLives);
        GetHeartAndStars ();
    }


    // FAILED THE LEVEL
    public void LevelFailed() {
        // SHOW FAIL PANEL
        if (!failPanel.activeSelf) {
            failPanel.SetActive (true);
            SoundManager.PlayFailSound ();
            ShopManager.ReportStarsToLeaderboard ();

            if (AllAdsManager.banner != null && AllAdsManager.banner.IsOnScreen) {
                float bannerHeight = AllAdsManager.banner.height;
                RectTransform gamePlayCanvasRect = GameObject.Find ("GamePlay GUI").GetComponent<RectTransform> ();
                float bannerHeightRelativeToCanvas = bannerHeight * gamePlayCanvasRect.sizeDelta.y / Screen.height;

                // SUBTRACT CENTER 
                float panelHeight = failPanel.GetComponent<RectTransform> ().sizeDelta.y;
                float centerHole = (gamePlayCanvasRect.sizeDelta.y - panelHeight) / 2;
                bannerHeightRelativeToCanvas = bannerHeightRelativeToCanvas - centerHole;

                if (bannerHeight > 0) {
                    // MOVE THE FAIL PANEL BELOW THE BANNER
                    Vector3 currentPos = failPanel.GetComponent<RectTransform> ().anchoredPosition3D;
                    failPanel.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (currentPos.x, -bannerHeightRelativeToCanvas, currentPos.z);
                }
            }

            iTween.ScaleFrom (failPanel, iTween.Hash ("scale", new Vector3(0f,0f,0f), "time", 0.5f, "easetype", iTween.EaseType.spring));
            // DISABLE OTHER PANELS
            for (int i = 0; i < disableOnComplete.Length; i++) {
                disableOnComplete [i].SetActive (false);
            }

            // CHECK FOR BEST SCORE
            if (currentScore >= PlayerPrefs.GetInt (string.Empty + levelName + "" + levelNumber + "BestScore", 0)) {
                PlayerPrefs.SetInt (string.Empty + levelName + "" + levelNumber + "BestScore", currentScore);
            }
            // SHOW CURRENT SCORE
            Text currentScoreText = failPanel.transform.GetChild (1).GetChild(0).gameObject.GetComponent<Text> ();
            currentScoreText.text = string.Empty + currentScore;
            // SHOW BEST SCORE
            Text bestScoreText = failPanel.transform.GetChild (2).GetChild(0).gameObject.GetComponent<Text> ();
            bestScoreText.text = string.Empty + PlayerPrefs.GetInt(string.Empty + levelName + "" + levelNumber + "BestScore", 0);
            // SAVE ME PRICE UPDATE
            Text saveMePriceText = failPanel.transform.GetChild (3).GetChild (1).GetChild (1).gameObject.GetComponent<Text> ();
            saveMePriceText.text = string.Empty + saveMePrice;
            saveMePrice = saveMePrice * 2;

			// SKIP LEVEL PRICE UPDATE
			CheckAndEnableSkipLevelButton ();
			Text skipLevelPriceText = failPanel.transform.GetChild (10).GetChild (1).GetChild (1).gameObject.GetComponent<Text> ();
			skipLevelPriceText.text = string.Empty + skipLevelPrice;

            GetHeartAndStars ();
            CheckAndEnableSaveMeButton ();

			// SHOW ADS IF NO PDS
			if(PlayerPrefs.GetInt ("PdsRemoved" , 0) == 0)
			{
				Invoke ("ShowFailAds", 0.5f);

				if(AdColony.IsV4VCAvailable(AllAdsManager.ADCOLONY_ZONE_ID))
				{
					Invoke ("ShowVideoAdDialogBox", 1f);
				}

			}
            
            
			string platform = null;

			#if UNITY_ANDROID
			platform = "Android";
			#elif UNITY_WP8
			platform = "WindowsPhone8";
			#elif UNITY_IOS
			platform = "iOS";	
			#else
			platform = "Other";
			#endif

			Analytics.CustomEvent ("levelFailed" + levelName + "" + levelNumber + "" + platform);
        } else {
            Debug.Log ("fail panel already active");
        }
    }

    void ShowFailAds() {
        AllAdsManager.ShowInterstitial ();
    }

    // RENABLE SAVE ME BUTTON AFTER EVERY NEW FAIL
    public void CheckAndEnableSaveMeButton() {
        GameObject saveMeButton = failPanel.transform.GetChild (3).GetChild(1).gameObject;
        int totalLives = PlayerPrefs.GetInt ("TotalLives", 10);
        if (totalLives >= (saveMePrice / 2)) {
            GameObject img = saveMeButton.transform.GetChild (0).gameObject;
            GameObject text = saveMeButton.transform.GetChild (1).gameObject;
            saveMeButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
            img.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
            text.GetComponent<Text> ().color = new Color (1f, 1f, 1f, 1f);
            saveMeButton.GetComponent<EventTrigger> ().enabled = true;
        } else {
            GameObject img = saveMeButton.transform.GetChild (0).gameObject;
            GameObject text = saveMeButton.transform.GetChild (1).gameObject;
            saveMeButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
            img.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
            text.GetComponent<Text> ().color = new Color (1f, 1f, 1f, 0.5f);
            saveMeButton.GetComponent<EventTrigger> ().enabled = false;
        }
    }

	public void CheckAndEnableSkipLevelButton() {

		if(levelNumber <= 24)
		{
			skipLevelPrice = 25 + ((levelNumber - 1) * 5);
		}
		else
		{
			switch(levelNumber)
			{
			case 25:
				{
					skipLevelPrice = 150;
					break;
				}
			case 26:
				{
					skipLevelPrice = 160;
					break;
				}
			case 27:
				{
					skipLevelPrice = 170;
					break;
				}
			case 28:
				{
					skipLevelPrice = 180;
					break;
				}
			case 29:
				{
					skipLevelPrice = 190;
					break;
				}
			case 30:
				{
					skipLevelPrice = 200;
					break;
				}
			}
		}

		GameObject skipLevelButton = failPanel.transform.GetChild (10).GetChild(1).gameObject;
		int totalLives = PlayerPrefs.GetInt ("TotalLives", 10);
		if (totalLives >= skipLevelPrice) {
			GameObject img = skipLevelButton.transform.GetChild (0).gameObject;
			GameObject text = skipLevelButton.transform.GetChild (1).gameObject;
			skipLevelButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			img.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			text.GetComponent<Text> ().color = new Color (1f, 1f, 1f, 1f);
			skipLevelButton.GetComponent<EventTrigger> ().enabled = true;
		} else {
			GameObject img = skipLevelButton.transform.GetChild (0).gameObject;
			GameObject text = skipLevelButton.transform.GetChild (1).gameObject;
			skipLevelButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
			img.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
			text.GetComponent<Text> ().color = new Color (1f, 1f, 1f, 0.5f);
			skipLevelButton.GetComponent<EventTrigger> ().enabled = false;
		}
	}

	void AddClickListenersOnSkipLevelButton()
	{
		GameObject skipLevelButton = failPanel.transform.GetChild (10).GetChild(1).gameObject;
		EventTrigger skipLevelTrigger = skipLevelButton.GetComponent<EventTrigger>();
		EventTrigger.Entry pointerDownEntry = new EventTrigger.Entry();
		pointerDownEntry.eventID = EventTriggerType.PointerDown;
		pointerDownEntry.callback.AddListener((eventData) => { FailSkipLevelClicked(); });
		skipLevelTrigger.triggers.Add(pointerDownEntry);

		EventTrigger.Entry pointerUpEntry = new EventTrigger.Entry();
		pointerUpEntry.eventID = EventTriggerType.PointerUp;
		pointerUpEntry.callback.AddListener((eventData) => { FailSkipLevelReleased(); });
		skipLevelTrigger.triggers.Add(pointerUpEntry);
	}



    // CHECK POINTS CODE
    public void CheckPointReached() {
        checkPointsCompleted++;

        //SAVE
        starsOnCheckPoint = PlayerPrefs.GetInt ("CurrentStars", 0);
        trophyOnCheckPoint = PlayerPrefs.GetInt ("CurrentTrophies", 0);
        scoreOnCheckPoint = currentScore;
    }

    public void StartFromLastCheckPoint() {
        // The stars taken since the checkpoint come back to be taken again, so they leave the total.
        PlayerPrefs.SetInt ("TotalStars", PlayerPrefs.GetInt ("TotalStars", 0) - PlayerPrefs.GetInt ("CurrentStars", 0) + starsOnCheckPoint);
        if (checkPointsCompleted == 0) {
            PutPlayerOnStart ();
        } 
        else if (checkPointsCompleted == 1) {
            PutPlayerOnFirstCheckPoint ();
        } 
        else {
            PutPlayerOnSecondCheckPoint ();
        }
    }
    void PutPlayerOnStart() {
        GameObject startMarker = GameObject.Find ("Start_Marker");
        GameObject player = GameObject.FindGameObjectWithTag ("Player");
        player.transform.position = new Vector3 (startMarker.transform.position.x + 1.5f, startMarker.transform.position.y + 0.5f, 0f);

        // CHANGES STARS,TROPHY AND SCORE ON MAIN GUI
        PlayerPrefs.SetInt ("CurrentStars", starsOnCheckPoint);
        PlayerPrefs.SetInt ("CurrentTrophies", trophyOnCheckPoint);
        currentScore = scoreOnCheckPoint;
        ChangeLifeTrophyStar ();

        RebornThePlayer (player);
    }
    void PutPlayerOnFirstCheckPoint() {
        GameObject checkPoint = null;

        List<GameObject> CheckPoints = new List<GameObject> ();
        GameObject environment = GameObject.Find ("Environment");
        for (int n = 0; n < environment.transform.childCount; n++) {
            GameObject currentObj = environment.transform.GetChild (n).gameObject;
            if (currentObj.name == "Checkpoint(Clone)") {
                CheckPoints.Add (currentObj);
            }
        }

        float checkOne = CheckPoints [0].transform.position.x;
        float checkTwo = CheckPoints [1].transform.position.x;

        if (checkOne > checkTwo) {
            checkPoint = CheckPoints [1];
        } 
        else {
            checkPoint = CheckPoints [0];
        }
        GameObject player = GameObject.FindGameObjectWithTag ("Player");
        player.transform.position = new Vector3 (checkPoint.transform.position.x + 1.5f, checkPoint.transform.position.y + 0.5f, 0f);

        // CHANGES STARS,TROPHY AND SCORE ON MAIN GUI
        PlayerPrefs.SetInt ("CurrentStars", starsOnCheckPoint);
        PlayerPrefs.SetInt ("CurrentTrophies", trophyOnCheckPoint);
        currentScore = scoreOnCheckPoint;
        ChangeLifeTrophyStar ();

        RebornThePlayer (player);
    }
    void PutPlayerOnSecondCheckPoint() {
        GameObject checkPoint = null;

        List<GameObject> CheckPoints = new List<GameObject> ();
        GameObject environment = GameObject.Find ("Environment");
        for (int n = 0; n < environment.transform.childCount; n++) {
            GameObject currentObj = environment.transform.GetChild (n).gameObject;
            if (currentObj.name == "Checkpoint(Clone)") {
                CheckPoints.Add (currentObj);
            }
        }

        float checkOne = CheckPoints [0].transform.position.x;
        float checkTwo = CheckPoints [1].transform.position.x;

        if (checkOne > checkTwo) {
            checkPoint = CheckPoints [0];
        } 
        else {
            checkPoint = CheckPoints [1];
        }
        GameObject player = GameObject.FindGameObjectWithTag ("Player");
        player.transform.position = new Vector3 (checkPoint.transform.position.x + 1.5f, checkPoint.transform.position.y + 0.5f, 0f);

        // CHANGES STARS,TROPHY AND SCORE ON MAIN GUI
        PlayerPrefs.SetInt ("CurrentStars", starsOnCheckPoint);
        PlayerPrefs.SetInt ("CurrentTrophies", trophyOnCheckPoint);
        currentScore = scoreOnCheckPoint;
        ChangeLifeTrophyStar ();

        RebornThePlayer (player);
    }

    void RebornThePlayer(GameObject me) {
        SoundManager.PlayRebornSound ();
        me.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
            me.GetComponent<SkaterScript> ().enabled = false;
            Movement.isStarted = false;
            Movement.isDead = false;
        me.GetComponent<SkaterScript> ().tapToStartText.SetActive (true);
        me.GetComponent<Animator> ().SetTrigger ("Reborn");

        me.GetComponent<BoxCollider2D>().enabled = true;
        me.GetComponent<SkaterScript> ().enabled = true;

        // REBORN ALL VISIBLE STARS
        EnableAllEnvironmentObjects ();

        // DESTROY ALL TWEENS
        if (me.GetComponent<iTween> () != null) {
            Destroy (me.GetComponent<iTween> ());
        }

        me.transform.localRotation = Quaternion.Euler (0, 0, 0);

        if (me.GetComponent<Movement>().moveBtn.transform.localScale.x == 0.3f) {
            me.GetComponent<Movement>().MoveButtonReleased();
        }
        if (me.GetComponent<Movement>().jumpBtn.transform.localScale.x == 0.3f) {
            me.GetComponent<Movement>().JumpButtonReleased();
        }


    }

    void EnableAllEnvironmentObjects() {
        GameObject environment = GameObject.Find ("Environment");
        int total = environment.transform.childCount;
        for (int i = 0; i < total; i++) {

            string name = environment.transform.GetChild (i).gameObject.name;
            if (name.StartsWith ("Star")) {
                // MAKE THING ENABLE
                GameObject star = environment.transform.GetChild (i).gameObject;
                star.GetComponent<StarScript> ().EnableMeForCheckPoint ();

            }
            if (name.StartsWith ("Trophy")) {
                // MAKE THING ENABLE
                GameObject trophy = environment.transform.GetChild (i).gameObject;
                trophy.GetComponent<TrophyScript> ().EnableMeForCheckPoint ();

            }

            if (name.StartsWith ("Car")) {
                // MAKE THING ENABLE
                GameObject car = environment.transform.GetChild (i).gameObject;
                car.GetComponent<CarScript> ().RebornCar ();

            }

        }
    }

    public void GetHeartAndStars() {
        Text lifeDisplayText = failPanel.transform.GetChild (8).GetChild (1).gameObject.GetComponent<Text> ();
        lifeDisplayText.text = string.Empty + PlayerPrefs.GetInt("TotalLives" , 10);
        Text starDisplayText = failPanel.transform.GetChild (9).GetChild (1).gameObject.GetComponent<Text> ();
        starDisplayText.text = string.Empty + PlayerPrefs.GetInt("TotalStars" , 0);

        Text lifeDisplayText1 = completePanel.transform.GetChild (11).GetChild (1).gameObject.GetComponent<Text> ();
        lifeDisplayText1.text = string.Empty + PlayerPrefs.GetInt("TotalLives" , 10);
        Text starDisplayText1 = completePanel.transform.GetChild (12).GetChild (1).gameObject.GetComponent<Text> ();
        starDisplayText1.text = string.Empty + PlayerPrefs.GetInt("TotalStars" , 0);
    }

    public void ShowHeartShop() {
        ShopManager.ShowHeartShop ();
        SoundManager.PlayButtonClickSound ();
    }

    void VideoAdDialogOKButton() {
        AllAdsManager.ShowVideo ();
    }

}
