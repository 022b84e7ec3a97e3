using UnityEngine;

/// <summary>
/// Entry effects for GUI objects. With isMoveFromLeft the object slides in from the left to where it
/// stands when it starts; ApplyRandomEffects gives it one effect picked at random, a pop-in or a
/// spin. Each effect ends where the object stood.
/// </summary>
public class GUIEffects : MonoBehaviour
{

	public bool isCommonParams = false;
	public GUITween.EaseType commonEaseType = GUITween.EaseType.spring;
	public bool isMoveFromLeft = false;
	float effectTime = 1f;

	void Start ()
	{
		if (isMoveFromLeft) {
			Vector3 standsAt = transform.localPosition;
			// Starts a whole screen width to the left.
			transform.localPosition = new Vector3 (standsAt.x - Screen.width, standsAt.y, standsAt.z);
			GUITween.MoveTo (gameObject, GUITween.Hash ("position", standsAt, "islocal", true, "time", effectTime, "easetype", EaseType ()));
		}
	}

	public void ApplyRandomEffects ()
	{
		if (Random.Range (0, 2) == 0) {
			GUITween.ScaleFrom (gameObject, GUITween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", effectTime, "islocal", true, "easetype", EaseType ()));
		} else {
			GUITween.RotateBy (gameObject, GUITween.Hash ("z", 1f, "time", effectTime, "islocal", true, "easetype", EaseType ()));
		}
	}

	GUITween.EaseType EaseType ()
	{
		return isCommonParams ? commonEaseType : GUITween.EaseType.spring;
	}
}
