using UnityEngine;

/// <summary>
/// Entry effects for GUI objects. With isMoveFromLeft the object slides in from the left to where it
/// stands when it starts; ApplyRandomEffects gives it one effect picked at random, a pop-in or a
/// spin. Each effect ends where the object stood.
/// </summary>
public class GUIEffects : MonoBehaviour
{

	public bool isCommonParams = false;
	public iTween.EaseType commonEaseType = iTween.EaseType.spring;
	public bool isMoveFromLeft = false;
	float effectTime = 1f;

	void Start ()
	{
		if (isMoveFromLeft) {
			Vector3 standsAt = transform.localPosition;
			// Starts a whole screen width to the left.
			transform.localPosition = new Vector3 (standsAt.x - Screen.width, standsAt.y, standsAt.z);
			iTween.MoveTo (gameObject, iTween.Hash ("position", standsAt, "islocal", true, "time", effectTime, "easetype", EaseType ()));
		}
	}

	public void ApplyRandomEffects ()
	{
		if (Random.Range (0, 2) == 0) {
			iTween.ScaleFrom (gameObject, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", effectTime, "islocal", true, "easetype", EaseType ()));
		} else {
			iTween.RotateBy (gameObject, iTween.Hash ("z", 1f, "time", effectTime, "islocal", true, "easetype", EaseType ()));
		}
	}

	iTween.EaseType EaseType ()
	{
		return isCommonParams ? commonEaseType : iTween.EaseType.spring;
	}
}
