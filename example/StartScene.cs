// The host's part, as Unity's player would play it: builds the objects of the "Start" scene that
// the scripts look up, loads it, runs a second of frames, prints what the start screen shows,
// presses Play and prints the scene that loads after the fade.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Main hands Host a scene builder, so loading "Start" runs Build, and fills the store catalogue
/// before the load. Build makes the camera with MainCamStartScene, the canvas buttons and panels,
/// and the tagged music, sound and shop objects. Node is the factory for GUI objects: each gets
/// every UI component and numbered children, so the scripts' lookups by component type and child
/// index find something. Main reads the results back through the same child indices the builders
/// laid out, then taps Play and runs frames again.
/// </summary>
public static class StartScene
{
	// A GUI object carrying the UI components, with "kids" children named by their index.
	public static GameObject Node (string name, GameObject parent = null, int kids = 0)
	{
		GameObject node = new GameObject (name);
		node.AddComponent<Text> ();
		node.AddComponent<Image> ();
		node.AddComponent<Shadow> ();
		node.AddComponent<Button> ();
		node.AddComponent<EventTrigger> ();
		if (parent != null) node.transform.SetParent (parent.transform, false);
		// Children are named "0", "1" and so on and carry the same components; with kids at its
		// default of 0, the recursion stops at one level.
		for (int i = 0; i < kids; i++) Node ("" + i, node);
		return node;
	}

	public static GameObject Tagged (string name, string tag)
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		return go;
	}

	public static void BuildSoundManager ()
	{
		GameObject go = Tagged ("SoundManager", "SoundManager");
		go.AddComponent<AudioSource> ();
		SoundManager sound = go.AddComponent<SoundManager> ();
		// Gives every public AudioClip field of SoundManager a clip named after the field and 0.9
		// s long, so each sound the scripts play is a distinct, named object.
		foreach (var field in typeof(SoundManager).GetFields ())
			if (field.FieldType == typeof(AudioClip)) field.SetValue (sound, new AudioClip { name = field.Name, length = 0.9f });
	}

	public static void BuildShop ()
	{
		GameObject shopObject = Tagged ("Shop", "Shop");
		GameObject shopPanel = Node ("Shop Panel", shopObject);
		shopPanel.transform.localScale = Vector3.zero;
		GameObject packs = Node ("Packs", shopPanel);
		packs.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1000f, 600f);
		ShopManager shop = shopObject.AddComponent<ShopManager> ();
		string[] names = { "1", "5", "10", "25", "50", "100" };
		int[] smallHearts = { 0, 0, 0, 0, 3, 5 };
		shop.USD_Panels = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// A pack's children are its main heart "0", then its small hearts, then "Hearts" and
			// "Price" last; the 50 pack has 1 + 3 numbered children plus the two labels, six in
			// all.
			GameObject panel = Node (names [i], packs, 1 + smallHearts [i]);
			Node ("Hearts", panel).GetComponent<Text> ().text = "x " + names [i];
			// Main reads the pack's price from the Text of this node's single child.
			Node ("Price", panel, 1);
			shop.USD_Panels [i] = panel;
		}
		shop.heartPanel = Node ("Heart Panel", shopPanel, 2);
		shop.starPanel = Node ("Star Panel", shopPanel, 2);
		shop.footerPanel = Node ("Footer", shopPanel);
		shop.closeButton = Node ("Close", shopPanel, 1);
	}

	public static void Build ()
	{
		GameObject cameraObject = Tagged ("Main Camera", "MainCamera");
		cameraObject.AddComponent<Camera> ();
		GameObject canvas = Node ("Canvas");
		MainCamStartScene start = cameraObject.AddComponent<MainCamStartScene> ();
		start.playBtn = Node ("Play", canvas);
		start.soundBtn = Node ("Sound", canvas);
		start.leaderboardBtn = Node ("Leaderboard", canvas);
		start.moreGamesBtn = Node ("Share", canvas);
		start.freeHeartBtn = Node ("Free Heart", canvas);
		start.freeHeartBtn.AddComponent<BottomLeftFreeHeartButton> ();
		start.soundOnImage = new Sprite { name = "sound on" };
		start.soundOffImage = new Sprite { name = "sound off" };
		// Main prints the Text of child 1 of this panel and of the star panel.
		start.heartPanel = Node ("Hearts", canvas, 2);
		start.starPanel = Node ("Stars", canvas, 2);
		Tagged ("StartMusic", "StartMusic").AddComponent<AudioSource> ();
		BuildSoundManager ();
		BuildShop ();
	}

	static void Main ()
	{
		// Any scene other than "Start" loads with no objects built.
		Host.sceneBuilder = scene => {
			if (scene == "Start") Build ();
		};
		// The store console's prices.
		AndroidInAppPurchaseManager.catalogue ["skater_smallest_pack"] = "$0.99";
		AndroidInAppPurchaseManager.catalogue ["skater_smaller_pack"] = "$2.99";
		AndroidInAppPurchaseManager.catalogue ["skater_small_pack"] = "$4.99";
		AndroidInAppPurchaseManager.catalogue ["skater_big_pack"] = "$9.99";
		AndroidInAppPurchaseManager.catalogue ["skater_bigger_pack"] = "$14.99";
		AndroidInAppPurchaseManager.catalogue ["skater_biggest_pack"] = "$24.99";

		SceneManager.LoadScene ("Start");
		// Run rounds seconds × 60 up to whole frames, so 1 s gives ceil(59.999) = 60 frames of
		// 1/60 s.
		Host.Run (1f);
		MainCamStartScene start = Camera.main.GetComponent<MainCamStartScene> ();
		Console.WriteLine ("Lives: " + start.heartPanel.transform.GetChild (1).GetComponent<Text> ().text);
		Console.WriteLine ("Stars: " + start.starPanel.transform.GetChild (1).GetComponent<Text> ().text);
		// The sprites are compared by reference, so only the very Sprite set in Build counts as
		// on.
		Console.WriteLine ("Sound: " + (start.soundBtn.GetComponent<Image> ().sprite == start.soundOnImage ? "on" : "off"));
		foreach (GameObject pack in GameObject.FindGameObjectWithTag ("Shop").GetComponent<ShopManager> ().USD_Panels)
			Console.WriteLine ("Pack of " + pack.name + " hearts: " + pack.transform.GetChild (pack.transform.childCount - 1).GetChild (0).GetComponent<Text> ().text);

		// A tap is the press followed by the release.
		start.PlayButtonClicked ();
		start.PlayButtonReleased ();
		Host.Run (1f);
		Console.WriteLine ("Scene after Play: " + SceneManager.GetActiveScene ().name);
	}
}
