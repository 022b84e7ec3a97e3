/*
 * Sizes the panel's heart image from its sizeDelta, springs it up from zero after 0.5 s over 1 s,
 * and removes the component once the tween ends.
 */
using UnityEngine;

public class USD_Animation10 : MonoBehaviour {

	private float newScale = 0.8f;
	// Use this for initialization
	void Start () {
		
		// ScaleFrom tweens from zero back to the current scale, so the size must be set before the
		// tween starts.
		GetAndSetNewScale();
		float	time = 1f;
		float 	delay = 0.5f;
		GameObject heartImage = transform.GetChild(0).gameObject;
		
		iTween.ScaleFrom(heartImage,
		                   iTween.Hash("scale",new Vector3(0f,0f,0f),
		              "time",time,
		              "delay",delay,"islocal",true,
		              "easetype",iTween.EaseType.spring,"looptype",iTween.LoopType.none));
		Destroy(GetComponent<USD_Animation10>(),(delay+time));
	}
	
	
	void GetAndSetNewScale()
	{
		float refWidthOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.x;
		float refHeightOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.y;
		
		GameObject heartImage = transform.GetChild(0).gameObject;
		
		float heartImageDefScale = 0.8f;
		// For a 300 by 210 panel this gives 0.4*(0.677+0.632), about 0.52. The field's initial
		// value is always overwritten here.
		newScale = heartImageDefScale/2f*(refHeightOfParentPanel/310f+refWidthOfParentPanel/475f);
		heartImage.transform.localScale = new Vector3(newScale,newScale,newScale);
	}
}
