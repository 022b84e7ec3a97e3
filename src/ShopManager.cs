/*
 * Runs a shop screen that survives scene loads. On start it lays out six price panels and the
 * heart, star, footer and close widgets relative to the panels' parent rect, shows the stored
 * heart and star totals, and starts the payment and Google Play services. The static ShowHeartShop
 * finds the object tagged "Shop", springs its panel open, restarts the heart animations and hides
 * the banner. CloseButtonEvent shrinks the panel away and shows the banner again when done. Each
 * price panel has a press handler that shrinks it and a release handler that restores it and
 * starts a purchase.
 */
using UnityEngine;
using UnityEngine.UI;



public class ShopManager : MonoBehaviour {


	/// <summary>
	/// Expected to hold six panels named "1", "5", "10", "25", "50" and "100". Array order sets
	/// grid position in ResizeAllPanels and the fixed indices 0 to 5 used by the press handlers,
	/// while SetLocalPrice and AnimateHeartsOfButtons choose by panel name.
	/// </summary>
	public GameObject[] USD_Panels;
	public GameObject heartPanel;
	public GameObject starPanel;
	public GameObject footerPanel;
	public GameObject closeButton;

	/// <summary>
	/// Incremented once per Update and never reset in this class.
	/// </summary>
	[HideInInspector]
	public int framesPassed = 0;

	// Use this for initialization

	#region Game Center
	public static string leaderboard_ios = "skater_superstar_leaderboard";
	/// <summary>
	/// Read by ShowSuperstarLeaderboard and ReportStarsToLeaderboard; the iOS ID is not read
	/// anywhere in this class.
	/// </summary>
	public static string leaderboard_android = "leaderboard_skater_superstar";
	/// <summary>
	/// Achievement IDs for callers to pass to UnlockAchievement; nothing in this class uses them
	/// directly.
	/// </summary>
	public static string achi_city_5 = "achi_city_5_levels";
	public static string achi_city_10 = "achi_city_10_levels";
	public static string achi_city_15 = "achi_city_15_levels";
	public static string achi_city_20 = "achi_city_20_levels";
	public static string achi_city_25 = "achi_city_25_levels";
	public static string achi_city_30 = "achi_city_30_levels";
	#endregion

	void Start () 
	{
		// Keeps this object alive across scene loads. Layout runs before the counters are filled
		// in and before payment and Play services start.
		DontDestroyOnLoad(this.gameObject);
		ResizeAllPanels();
		GetHeartAndStars();
		InitializeIAP();
		InitializeGameCenter();
	}

	public static void ShowHeartShop()
	{
		// Assumes a tagged object exists and carries a ShopManager, and that its first child is
		// the panel to animate.
		GameObject shopManager = GameObject.FindGameObjectWithTag("Shop");
		GameObject shopPanel = shopManager.transform.GetChild(0).gameObject;
		// The resting scale must be set first because ScaleFrom tweens from zero up to the current
		// scale, so the panel grows to 0.9 over half a second.
		shopPanel.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		iTween.ScaleFrom(shopPanel,
		                   iTween.Hash("scale",new Vector3(0f,0f,0f),
		              "time",0.5f,
		              "easetype",iTween.EaseType.spring));

		shopManager.GetComponent<ShopManager>().AnimateHeartsOfButtons();

		// The banner stays hidden while the shop is open; ScaledToZero shows it again after
		// closing. The analytics event name becomes "shopOpenedAndroid".
		AllAdsManager.HideBanner();
		string os = "Android";
		UnityEngine.Analytics.Analytics.CustomEvent(
			"shopOpened"+os);
	}

	void Update () 
	{
		framesPassed++;
	}


	public void GetHeartAndStars()
	{
		// Lives default to 10 and stars to 0 when never saved. Each value goes into the second
		// child Text of its counter panel.
		int heartsAmount = PlayerPrefs.GetInt("TotalLives",10);
		Text heartTxt = heartPanel.transform.GetChild(1).gameObject.GetComponent<Text>();
		heartTxt.text = string.Empty+heartsAmount;

		int starsAmount = PlayerPrefs.GetInt("TotalStars",0);
		Text starTxt = starPanel.transform.GetChild(1).gameObject.GetComponent<Text>();
		starTxt.text = string.Empty+starsAmount;
	}

	public void CloseButtonEvent()
	{
		// iTween calls ScaledToZero on this gameObject once the shrink completes, so the banner
		// returns only after the panel is fully hidden.
		iTween.ScaleTo(this.transform.GetChild(0).gameObject,
		                 iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0.5f,
		              "easetype",iTween.EaseType.easeInBack,
		              "oncomplete","ScaledToZero","oncompletetarget", this.gameObject));
	}

	public void ScaledToZero()
	{
		AllAdsManager.ShowBanner();
	}

	public void SetLocalPrice()
	{
		// Loops over exactly six panels, so USD_Panels needs at least six entries. Each panel's
		// name picks the product whose localized price from the Android inventory is shown, and
		// any other name shows "Loading...".
		for(int i=0;i<6;i++)
		{
			GameObject usdPanel = USD_Panels[i];
			// The price text is child 0 of the last child, as usd_text in ResizeAllPanels.
			GameObject total_Price_Field = usdPanel.transform.GetChild(USD_Panels[i].transform.childCount-1).GetChild(0).gameObject;
			string localprice = null;
			switch(usdPanel.name)
			{
			case "1":	localprice =AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("skater_smallest_pack").LocalizedPrice;  break ;
			case "5":	localprice =AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("skater_smaller_pack").LocalizedPrice; break ;
			case "10":  localprice =AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("skater_small_pack").LocalizedPrice;  break ;
			case "25":  localprice =AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("skater_big_pack").LocalizedPrice;  break ;
			case "50":  localprice =AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("skater_bigger_pack").LocalizedPrice;  break ;
			case "100": localprice =AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("skater_biggest_pack").LocalizedPrice;  break ;
			
			default: localprice = "Loading..."; break ;
				
			}
			total_Price_Field.GetComponent<Text>().text = localprice;
		}
	}

	public void USD_1_Clicked()
	{
		// Index 0 is the panel named "1" in the expected order. Pressing halves its scale as click
		// feedback.
		int i = 0;

		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale/2f;
	}

	public void USD_1_Released()
	{
		int i = 0;
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		// Doubling undoes the halving from USD_1_Clicked, so press and release must come in pairs
		// for the panel to keep its size.
		USD_Panels[i].transform.localScale = localScale*2f;

		// Buys the product whose price SetLocalPrice shows on panel "1", then logs the tap.
		GPaymnetManagerExample.Purchase("skater_smallest_pack");

		UnityEngine.Analytics.Analytics.CustomEvent("usd1ClickedAndroid");

	
	}

	public void USD_5_Clicked()
	{
		// Index 1, panel "5": same press and release scaling, buying skater_smaller_pack on
		// release.
		int i = 1;
		
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale/2f;
	}
	
	public void USD_5_Released()
	{
		int i = 1;
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale*2f;
		
		GPaymnetManagerExample.Purchase("skater_smaller_pack");

		UnityEngine.Analytics.Analytics.CustomEvent("usd5ClickedAndroid");
	}

	public void USD_10_Clicked()
	{
		// Index 2, panel "10": releasing buys skater_small_pack.
		int i = 2;
		
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale/2f;
	}
	
	public void USD_10_Released()
	{
		int i = 2;
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale*2f;
		
		GPaymnetManagerExample.Purchase("skater_small_pack");

		UnityEngine.Analytics.Analytics.CustomEvent("usd10ClickedAndroid");
	}

	public void USD_25_Clicked()
	{
		// Index 3, panel "25": releasing buys skater_big_pack.
		int i = 3;
		
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale/2f;
	}
	
	public void USD_25_Released()
	{
		int i = 3;
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale*2f;
		
		GPaymnetManagerExample.Purchase("skater_big_pack");

		UnityEngine.Analytics.Analytics.CustomEvent("usd25ClickedAndroid");
	}

	public void USD_50_Clicked()
	{
		// Index 4, panel "50": releasing buys skater_bigger_pack.
		int i = 4;
		
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale/2f;
	}
	
	public void USD_50_Released()
	{
		int i = 4;
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale*2f;
		
		GPaymnetManagerExample.Purchase("skater_bigger_pack");

		UnityEngine.Analytics.Analytics.CustomEvent("usd50ClickedAndroid");
	}

	public void USD_100_Clicked()
	{
		// Index 5, panel "100": releasing buys skater_biggest_pack.
		int i = 5;
		
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale/2f;
	}
	
	public void USD_100_Released()
	{
		int i = 5;
		Vector3 localScale = new Vector3(USD_Panels[i].transform.localScale.x,
		                                 USD_Panels[i].transform.localScale.y,
		                                 USD_Panels[i].transform.localScale.z);
		USD_Panels[i].transform.localScale = localScale*2f;
		
		GPaymnetManagerExample.Purchase("skater_biggest_pack");

		UnityEngine.Analytics.Analytics.CustomEvent("usd100ClickedAndroid");
	}

	void AnimateHeartsOfButtons()
	{
		// Refreshes the counters, then makes sure each panel has its animation component. Adding a
		// component runs its Start, which plays the intro. For "50" and "100", an existing
		// component is told to replay its hearts; for the other names, an existing component is
		// left alone. USD_Animation1 and USD_Animation10 destroy themselves after their tween, so
		// they are added fresh on the next opening.
		GetHeartAndStars();
		for(int i=0;i<USD_Panels.Length;i++)
		{
			GameObject usdPanel = USD_Panels[i];

			switch(usdPanel.name)
			{
			case "1":
				if(usdPanel.GetComponent<USD_Animation1>() == null)
					usdPanel.AddComponent<USD_Animation1>();
				break;
			case "5":
				if(usdPanel.GetComponent<USD_Animation5>() == null)
					usdPanel.AddComponent<USD_Animation5>();
				break;
			case "10":
				if(usdPanel.GetComponent<USD_Animation10>() == null)
					usdPanel.AddComponent<USD_Animation10>();
				break;
			case "25":
				if(usdPanel.GetComponent<USD_Animation25>() == null)
					usdPanel.AddComponent<USD_Animation25>();
				break;
			case "50":
				if(usdPanel.GetComponent<USD_Animation50>() == null)
					usdPanel.AddComponent<USD_Animation50>();
				else
				{
					usdPanel.GetComponent<USD_Animation50>().AnimateMainHeart();
					usdPanel.GetComponent<USD_Animation50>().AnimateSmallHearts();
				}
					
				break;
			case "100":
				if(usdPanel.GetComponent<USD_Animation100>() == null)
					usdPanel.AddComponent<USD_Animation100>();
				else
				{
					usdPanel.GetComponent<USD_Animation100>().AnimateMainHeart();
					usdPanel.GetComponent<USD_Animation100>().AnimateSmallHearts();
				}
					
				break;
			}

		}
	}

	void ResizeAllPanels()
	{

		float refWidth,refHeight;
		float refFontSize = 2f;
		// Every size below is a fraction of panel 0's parent rect, so USD_Panels must not be
		// empty. The examples assume a 1000 by 600 parent.
		refHeight = USD_Panels[0].transform.parent.gameObject.GetComponent<RectTransform>().rect.height;
		refWidth = USD_Panels[0].transform.parent.gameObject.GetComponent<RectTransform>().rect.width;



		for(int i=0;i<USD_Panels.Length;i++)
		{
			RectTransform rectTransform = USD_Panels[i].GetComponent<RectTransform>();
			// Each panel is 30% of the parent's width and 35% of its height, giving 300 by 210.
			float newWidth =  refWidth*0.3f*1f;
			float newHeight = refHeight*0.35f*1f;
			
			float multiXForPos =  refWidth*0.31578946f *1f;
			
			float multiYforPos = refHeight*0.3125f*1f;
			
			// Indices 0 to 2 form the row at -0.3125 of the parent's height, and 3 to 5 the row at
			// +0.3125. Within a row, x is -0.3158, 0 or +0.3158 of the width, so panel 0 lands at
			// (-315.8, -187.5) and panel 4 at (0, 187.5).
			if(i>=0 && i<3)
			{
				multiYforPos*=-1;
				switch(i)
				{
				case 0: multiXForPos*=-1 ; break;
				case 1: multiXForPos*=0 ; break;
				case 2: multiXForPos*=1 ; break;
					
				}
			}
			else
			{
				multiYforPos*=1;
				switch(i)
				{
				case 3: multiXForPos*=-1 ; break;
				case 4: multiXForPos*=0 ; break;
				case 5: multiXForPos*=1 ; break;
					
				}
			}
			rectTransform.sizeDelta = new Vector2(newWidth,newHeight);
			rectTransform.anchoredPosition = new Vector2(multiXForPos,multiYforPos);
			
			// The hearts text must be the second-to-last child of each panel and the price strip
			// the last.
			GameObject heartsText = USD_Panels[i].transform.GetChild(USD_Panels[i].transform.childCount-2).gameObject;
			
			// 210 / 4.667 gives font size 45, and the text is raised by half of that.
			float fontSize = newHeight/4.6666665f;
			heartsText.GetComponent<Text>().fontSize = (int)fontSize;
			heartsText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,fontSize/2f);
			
			GameObject price = USD_Panels[i].transform.GetChild(USD_Panels[i].transform.childCount-1).gameObject;
			// The price strip is 23.2% of panel height (48.75 in the example), centred half its
			// height below the anchor.
			float price_Height =  newHeight*0.23214285f;
			
			
			price.GetComponent<RectTransform>().sizeDelta = new Vector2(newWidth,price_Height);
			price.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-1f*price_Height/2f);
			
			GameObject usd_text = price.transform.GetChild(0).gameObject;
			
			// Blends width and height into the price font: (300*0.0935 + 48.75*0.6154)/2 is about
			// 29.
			float sizeOfPriceText = (newWidth*0.093457945f+
			                         price_Height*0.61538464f);
			sizeOfPriceText/=2f;
			
			usd_text.GetComponent<Text>().fontSize = (int)sizeOfPriceText;
			
			// The shadow offset is price_Height/24, about 2.03. The value from the last panel is
			// reused after the loop for the heart, star and close-button shadows.
			refFontSize = price_Height/24f;
			usd_text.GetComponent<Shadow>().effectDistance = new Vector2(refFontSize,-1f*refFontSize); 
			
			
			heartsText.GetComponent<Shadow>().effectDistance = new Vector2(refFontSize,-1f*refFontSize); 
		}
		
		// The heart counter is four squares wide. Its side is 600/11.43 = 52.5, its width 210, and
		// it sits at (280.9, -37.5).
		float smallPanelSide = refHeight/11.428572f;
		float _W = smallPanelSide*4f;
		
		float _X = refWidth/3.56f;
		float _Y = refHeight/-16f;
		
		heartPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(_W,smallPanelSide);
		heartPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(_X,_Y);
		
		// Icon scale is 210/280*0.6 = 0.45, and font size is 0.45*120 = 54.
		float _localScale = _W/280f*0.6f;
		heartPanel.transform.GetChild(0).transform.localScale = new Vector3(_localScale,_localScale,_localScale);
		
		heartPanel.transform.GetChild(1).gameObject.GetComponent<Text>().fontSize = (int)(_localScale*120f);
		
		heartPanel.transform.GetChild(1).gameObject.GetComponent<Shadow>().effectDistance = new Vector2(refFontSize,-1f*refFontSize); 
		
		
		
		//starPanel
		
		smallPanelSide = refHeight/11.428572f;
		_W = smallPanelSide*4f;
		
		// Mirrors the heart counter to the left at x = -280.9. Its icon gets double the scale, 0.9
		// in the example.
		_X = refWidth/-3.56f;
		_Y = refHeight/-16f;
		
		starPanel.GetComponent<RectTransform>().sizeDelta =  new Vector2(_W,smallPanelSide);
		starPanel.GetComponent<RectTransform>().anchoredPosition =  new Vector2(_X,_Y);
		
		_localScale = _W/280f*0.6f;
		starPanel.transform.GetChild(0).transform.localScale = new Vector3(_localScale,_localScale,_localScale)*2f;
		
		starPanel.transform.GetChild(1).gameObject.GetComponent<Text>().fontSize = (int)(_localScale*120f);
		
		starPanel.transform.GetChild(1).gameObject.GetComponent<Shadow>().effectDistance = new Vector2(refFontSize,-1f*refFontSize); 
		
		
		//FooterPanel
		
		float footer_fontSize = refHeight/10f;
		// Footer font size is a tenth of parent height (60), and the footer is raised by half of
		// that.
		footerPanel.GetComponent<Text>().fontSize = (int)footer_fontSize;
		
		float footerAnchoresX = 0;
		float footerAnchoresY = footer_fontSize/2f;
		
		footerPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(footerAnchoresX,footerAnchoresY);
		
		float closeButtonSize = refHeight / 10f;
		float closeButton_W = closeButtonSize;
		
		float closeButton_X = 0f;
		float closeButton_Y = 0f;
		
		// The close button is a square a tenth of parent height, placed at its anchor, with a
		// label font 80% of its side: 60 and 48 in the example.
		closeButton.GetComponent<RectTransform>().sizeDelta = new Vector2(closeButton_W,closeButtonSize);
		closeButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(closeButton_X,closeButton_Y);

		float fontsizeCloseButton = closeButtonSize * 0.8f;

		closeButton.transform.GetChild(0).gameObject.GetComponent<Text>().fontSize = (int)fontsizeCloseButton;
		closeButton.transform.GetChild(0).gameObject.GetComponent<Shadow>().effectDistance = new Vector2(refFontSize,-1f*refFontSize); 
		
		
	}

	void InitializeGameCenter()
	{
		// Connects at startup only when the stored flag under this key equals 1.
		if(PlayerPrefs.GetInt("CoonectedToPlayServiceInPast",0) == 1)
		{
			SA_Singleton<GooglePlayConnection>.Instance.Connect();
		}
	}

	public static void ShowSuperstarLeaderboard()
	{
		SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoard(leaderboard_android);
	}

	public static void ReportStarsToLeaderboard()
	{
		// Submits the stored star total. While disconnected, nothing is sent and no retry is made.
		int hightscore = PlayerPrefs.GetInt("TotalStars",0);
		
		
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			SA_Singleton<GooglePlayManager>.Instance.SubmitScore(leaderboard_android,hightscore);
		}
		
	}

	public static void UnlockAchievement(string achievementID)
	{
		// Like the score report, unlocking is skipped without notice unless Google Play is
		// connected.
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(achievementID);
		}
	}

	void InitializeIAP()
	{
		GPaymnetManagerExample.init();
	}

	void DismissDialogBox()
	{
		
	}

	public void EnableStoreAfter5Seconds()
	{
		// Invoke finds the method by name, so renaming EnableStoreNow breaks this call without a
		// compile error.
		Invoke("EnableStoreNow",5f);
	}

	void EnableStoreNow()
	{
		GPaymnetManagerExample.storeTemporarilyDisabled = false;
	}



	
}
