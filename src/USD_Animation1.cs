/*
 * Plays a one-time intro on the panel's heart image. It sizes the image from the panel's
 * sizeDelta, springs it up from zero after a 0.5 s delay over 1 s, then removes the component.
 */
using UnityEngine;

public class USD_Animation1 : MonoBehaviour {

	private float newScale = 0.5f;
	// Use this for initialization
	void Start () {

		GetAndSetNewScale();
		float	time = 1f;
		float 	delay = 0.5f;
		GameObject heartImage = transform.GetChild(0).gameObject;

		iTween.ScaleFrom(heartImage,
		                   iTween.Hash("scale",new Vector3(0f,0f,0f),
		              "time",time,"delay",delay,"islocal",true,
		              "easetype",iTween.EaseType.spring,"looptype",iTween.LoopType.none));
		Destroy(GetComponent<USD_Animation1>(),(delay+time));
	}


	void GetAndSetNewScale()
	{
		float refWidthOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.x;
		float refHeightOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.y;
		
		GameObject heartImage = transform.GetChild(0).gameObject;
		
		float heartImageDefScale = 0.5f;
		// Halves the default and multiplies by the summed size ratios: a 300 by 210 panel gives
		// 0.25*(0.677+0.632), about 0.33.
		newScale = heartImageDefScale/2f*(refHeightOfParentPanel/310f+refWidthOfParentPanel/475f);
		heartImage.transform.localScale = new Vector3(newScale,newScale,newScale);
	}
}
