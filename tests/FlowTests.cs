/*
 * Runs scene flows end to end: a fade-out scene change, a return to an earlier screen, the dialog
 * box's two buttons and the character's placement. Each test moves time forward with Host.Run or
 * Host.RunFrames, then checks which objects outlived a load, what a dialog sent to its target and
 * where the character ended up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests : GameTest
{
	[Fact]
	public void FaderFadesThenLoadsKeepingKeptObjects ()
	{
		Load<MainCamStartScene> ("Start");
		GameObject sound = GameObject.FindGameObjectWithTag ("SoundManager");
		SimpleSceneFader.ChangeSceneWithFade ("World_Select");
		// At 0.25 s the fader image is about half opaque and the scene has not changed yet; the
		// next 0.3 s takes the fade past its end, and the load happens.
		Host.Run (0.25f);
		Assert.InRange (GameObject.Find ("SceneFader").GetComponent<Image> ().color.a, 0.4f, 0.6f);
		Assert.Equal ("Start", Scene);
		Host.Run (0.3f);
		Assert.Equal ("World_Select", Scene);
		// Play, built by the Start scene, is gone after the load, but the sound manager is still
		// the same object because it is kept across loads.
		Assert.Null (GameObject.Find ("Play"));
		Assert.Same (sound, GameObject.FindGameObjectWithTag ("SoundManager"));
	}

	[Fact]
	public void ReturningToAScreenLeavesOneSoundManagerAndShop ()
	{
		Load<MainCamStartScene> ("Start");
		GameObject sound = GameObject.FindGameObjectWithTag ("SoundManager");
		GameObject shop = GameObject.FindGameObjectWithTag ("Shop");
		Load<MainCamWorldSelect> ("World_Select");
		Load<MainCamStartScene> ("Start");
		// Loading Start a second time must not build a second sound manager or shop. The
		// one-element arrays also show that the objects left are the first ones.
		Assert.Equal (new[] { sound }, GameObject.FindGameObjectsWithTag ("SoundManager"));
		Assert.Equal (new[] { shop }, GameObject.FindGameObjectsWithTag ("Shop"));
	}

	[Fact]
	public void DialogOkCallsBackAndCancelOnlyCloses ()
	{
		StartScene.BuildSoundManager ();
		GameObject target = new GameObject ("Target");
		target.AddComponent<Callback> ();
		// Secret is the message name that OK sends to the target; cancel only closes the box.
		DialogManager.CreateDialogBox ("Title", "Message", "Secret", target);
		GameObject box = GameObject.Find ("DialogBox");
		Assert.Equal ("Title", TextOf (box, 0));
		Assert.Equal ("Message", TextOf (box, 1));
		box.GetComponent<DialogManager> ().CancelButtonClicked ();
		Assert.Null (GameObject.Find ("DialogBox"));
		Assert.Equal (0, Callback.calls);

		DialogManager.CreateDialogBox ("Title", "Message", "Secret", target);
		GameObject.Find ("DialogBox").GetComponent<DialogManager> ().OKButtonClicked ();
		Assert.Null (GameObject.Find ("DialogBox"));
		Assert.Equal (1, Callback.calls);
	}

	class Callback : MonoBehaviour
	{
		/// <summary>
		/// Static, so the count carries over from the first dialog to the second.
		/// </summary>
		public static int calls;

		void Secret ()
		{
			calls++;
		}
	}

	[Fact]
	public void CharacterIsScaledPlacedSlidesInAndRemovesItself ()
	{
		Camera0 ("Camera").GetComponent<Camera> ().aspect = 1.6f;
		GameObject character = new GameObject ("Character");
		character.GetComponent<RectTransform> ().sizeDelta = new Vector2 (200f, 300f);
		character.AddComponent<RepositionCharacter> ();
		Host.RunFrames (2);
		Assert.Equal (0.5f, character.transform.localScale.x);
		Assert.Null (character.GetComponent<RepositionCharacter> ());
		Assert.True (character.transform.localPosition.x < 0f);
		Host.Run (1.1f);
		// The end position equals half of the scaled size: 200 × 0.5 / 2 = 50 and 300 × 0.5 / 2 =
		// 75.
		Assert.Equal (new Vector3 (50f, 75f), character.transform.localPosition);
	}
}
