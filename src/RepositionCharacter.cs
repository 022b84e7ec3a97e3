/*
 * Scales a UI character by 0.8 divided by the camera aspect and moves its anchored position to
 * half its scaled size. It then hands the object to a GUIEffects spring slide-in from the left and
 * removes this component.
 */
using UnityEngine;

public class RepositionCharacter : MonoBehaviour {



	public RectTransform rectTransfrom;
	private float refRatio = 0.8f;
	// Use this for initialization
	void Start () 
	{
		rectTransfrom = GetComponent<RectTransform>();
		float width = rectTransfrom.rect.width;
		float height = rectTransfrom.rect.height;

		ChangeRatio();

		// Width and height are read before ChangeRatio and multiplied by the new scale. For
		// example, aspect 1.6 gives scale 0.5, so a 200 by 100 rect moves to (50, 25).
		float newWidth = width*rectTransfrom.localScale.x/2f;
		float newHeight = height*rectTransfrom.localScale.y/2f;

		Vector2 newPos = new Vector2(newWidth,newHeight);
		rectTransfrom.anchoredPosition = newPos;
		ApplyAnimationAndDestroyThisScript();
	}

	void ChangeRatio()
	{
		float ratio = Camera.main.aspect;
		float newScale = refRatio/ratio;
		rectTransfrom.localScale = new Vector3(newScale,newScale,newScale);
	}

	void ApplyAnimationAndDestroyThisScript()
	{
		GUIEffects myEffects = gameObject.AddComponent<GUIEffects>();
		myEffects.isCommonParams = true;
		myEffects.commonEaseType = iTween.EaseType.spring;
		myEffects.isMoveFromLeft = true;
		Destroy(GetComponent<RepositionCharacter>(),0f);
	}
}
