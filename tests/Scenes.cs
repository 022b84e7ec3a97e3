/*
 * Gives every screen test a fresh shared setup and hand-built scenes. The constructor clears the
 * host, the store and banner flags, fills the purchase catalogue with prices and registers Build,
 * so that a later SceneManager.LoadScene builds the named screen's objects by hand. Load then
 * calls Host.Run for the given seconds and returns a component from the main camera. At and TextOf
 * reach nested objects by their child indices. Tests run one at a time because they share static
 * state such as Host, PlayerPrefs and the managers' static fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts afresh and builds the objects its scripts look up, as the screen's scene holds them.
public abstract class GameTest
{
	protected GameTest ()
	{
		Host.Reset ();
		GPaymnetManagerExample.storeTemporarilyDisabled = false;
		AllAdsManager.banner = null;
		// Each price is "$" plus the length of the pack word: "smallest" gives "$8" and "big"
		// gives "$3", which is what the shop price tests expect.
		foreach (string pack in new[] { "smallest", "smaller", "small", "big", "bigger", "biggest" })
			AndroidInAppPurchaseManager.catalogue ["skater_" + pack + "_pack"] = "$" + pack.Length;
		// Build gets the scene name and builds objects only for the three name shapes it checks;
		// any other name builds nothing.
		Host.sceneBuilder = Build;
	}

	static void Build (string scene)
	{
		if (scene == "Start") StartScene.Build ();
		else if (scene == "World_Select") BuildWorldSelect ();
		else if (scene.StartsWith ("City_Level_") && char.IsDigit (scene [^1])) BuildLevel ();
	}

	protected static GameObject Node (string name, GameObject parent = null, int kids = 0)
	{
		return StartScene.Node (name, parent, kids);
	}

	/// <summary>
	/// The component is taken from Camera.main, so the scene being loaded must build a camera
	/// tagged MainCamera; Camera0 does this for the hand-built scenes.
	/// </summary>
	protected static T Load<T> (string scene, float seconds = 1f)
	{
		SceneManager.LoadScene (scene);
		Host.Run (seconds);
		return Camera.main.GetComponent<T> ();
	}

	protected static string Scene { get { return SceneManager.GetActiveScene ().name; } }

	protected static string TextOf (GameObject go, params int[] path)
	{
		return At (go, path).GetComponent<Text> ().text;
	}

	/// <summary>
	/// Each index picks a child of the node reached so far, so At(go, 8, 2) is child 2 of child 8;
	/// an empty path returns go itself.
	/// </summary>
	protected static GameObject At (GameObject go, params int[] path)
	{
		Transform t = go.transform;
		foreach (int i in path) t = t.GetChild (i);
		return t.gameObject;
	}

	protected static AudioSource Speaker { get { return GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<AudioSource> (); } }

	protected static SoundManager Sounds { get { return GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager> (); } }

	protected static GameObject Camera0 (string name)
	{
		// The MainCamera tag is what lets Camera.main find this object in Load.
		GameObject cam = StartScene.Tagged (name, "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		return cam;
	}

	static void BuildWorldSelect ()
	{
		StartScene.BuildSoundManager ();
		MainCamWorldSelect ws = Camera0 ("Main Camera").AddComponent<MainCamWorldSelect> ();
		ws.nextBtn = Node ("Next");
		ws.prevBtnObjImageComponent = Node ("Previous").GetComponent<Image> ();
		ws.backImage = new Sprite ();
		ws.previousImage = new Sprite ();
		ws.blackDot = Node ("Dot");
		ws.allLevelDemos = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Each card gets two children. Card 0's child 1 gets a "Text" node below, which the
			// tests read with TextOf(card, 1, 0).
			ws.allLevelDemos [i] = Node ("Card" + i, null, 2);
			ws.allLevelDemos [i].transform.localPosition = new Vector3 (400f * i, 0f);
		}
		Node ("Text", At (ws.allLevelDemos [0], 1));
		ws.heartPanel = Node ("Hearts", null, 2);
		ws.starPanel = Node ("Stars", null, 2);
		WS_Background background = Node ("Background").AddComponent<WS_Background> ();
		background.cityOrMoreBackground = new Sprite ();
		background.forestBackground = new Sprite ();
		background.desertBackground = new Sprite ();
	}

	// A tree of GUI nodes: widths[0] children, each with widths[1] children, and so on.
	static GameObject Tree (string name, GameObject parent, params int[] widths)
	{
		GameObject node = Node (name, parent);
		// widths[1..] passes on the remaining widths, and the recursion ends once none are left.
		// For example, Tree(13, 13, 4, 2) makes 13 children, each with 13 children, each of those
		// with 4, and each of those with 2 leaves.
		for (int i = 0; widths.Length > 0 && i < widths [0]; i++)
			Tree ("" + i, node, widths [1..]);
		return node;
	}

	static GameObject Thing (string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.SetParent (parent.transform);
		go.transform.position = position;
		go.AddComponent<BoxCollider2D> ();
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Rigidbody2D> ();
		return go;
	}

	// A level 100 long: start at 0, checkpoints at 60 and 30 (in that order), end at 100.
	static void BuildLevel ()
	{
		StartScene.BuildSoundManager ();
		GameObject cam = Camera0 ("Main Camera");
		cam.AddComponent<MainCamPlayScreen> ();
		cam.AddComponent<GetNameNumberCamRatio> ();
		GameObject gui = Tree ("GamePlay GUI", null, 13, 13, 4, 2);
		gui.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1280f, 720f);
		// The trick texts and the pause, win and fail panels start hidden.
		for (int i = 0; i < 4; i++) At (gui, 8, i).SetActive (false);
		for (int i = 9; i < 12; i++) At (gui, i).SetActive (false);
		Thing ("Start", Vector3.zero, new GameObject ("Starting Segment"));
		Thing ("Start_Marker", new Vector3 (0f, 2f));
		GameObject environment = new GameObject ("Environment");
		Thing ("Checkpoint(Clone)", new Vector3 (60f, 0f), environment);
		Thing ("Checkpoint(Clone)", new Vector3 (30f, 0f), environment);
		Thing ("End Point", new Vector3 (100f, 0f), environment);
		GameObject particle = new GameObject ("Particle");
		particle.SetActive (false);
		Thing ("Star", new Vector3 (20f, 1f), environment).AddComponent<StarScript> ().starCollectedparticle = particle;
		Thing ("Trophy", new Vector3 (25f, 1f), environment).AddComponent<TrophyScript> ();
		Thing ("Car", new Vector3 (40f, 1f), environment).AddComponent<CarScript> ();
		// The player starts at x 50. That is past the checkpoint at 30 and before the one at 60,
		// and it is not parented to Environment.
		GameObject player = Thing ("Player", new Vector3 (50f, 1f));
		player.tag = "Player";
		player.AddComponent<Animator> ();
		Movement movement = player.AddComponent<Movement> ();
		movement.moveBtn = Node ("Move");
		movement.jumpBtn = Node ("Jump");
		player.AddComponent<SkaterScript> ().tapToStartText = Node ("Tap To Start");
	}
}
