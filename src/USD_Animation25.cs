using UnityEngine;

/// <summary>
/// Same as the 1 pack animation with a base heart scale of 0.9f, between the packs beside it.
/// </summary>
public class USD_Animation25 : MonoBehaviour {

	private float newScale = 0.9f;
	// Use this for initialization
	void Start () {

		GetAndSetNewScale();
		float	time = 1f;
		float 	delay = 0.5f;
		GameObject heartImage = transform.GetChild(0).gameObject;

		GUITween.ScaleFrom(heartImage,
		                   GUITween.Hash("scale",new Vector3(0f,0f,0f),
		              "time",time,"delay",delay,"islocal",true,
		              "easetype",GUITween.EaseType.spring,"looptype",GUITween.LoopType.none));
		// Removed once the delay and tween end, so reopening the shop adds it and replays the pop.
		Destroy(GetComponent<USD_Animation25>(),(delay+time));
	}


	void GetAndSetNewScale()
	{
		float refWidthOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.x;
		float refHeightOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.y;

		GameObject heartImage = transform.GetChild(0).gameObject;

		float heartImageDefScale = 0.9f;
		newScale = heartImageDefScale/2f*(refHeightOfParentPanel/310f+refWidthOfParentPanel/475f);
		heartImage.transform.localScale = new Vector3(newScale,newScale,newScale);
	}
}
