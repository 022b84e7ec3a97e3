using UnityEngine;

/// <summary>
/// The 50 pack shows a main heart (child 0) and small hearts (the children between it and the two
/// labels). Unlike the smaller packs it stays on the panel, and ShopManager reruns both pops in
/// place each time the shop opens again.
/// </summary>
public class USD_Animation50 : MonoBehaviour {

	protected float heartImageDefScale = 1f;
	private float newScale = 1f;
	private float time = 1f;
	private float delay = 0.5f;
	// Use this for initialization
	void Start () {

		GetAndSetNewScale();
		AnimateMainHeart();
		AnimateSmallHearts();
	}

	public void AnimateMainHeart()
	{
		GameObject heartImage = transform.GetChild(0).gameObject;
		heartImage.transform.localScale = new Vector3(newScale,newScale,newScale);
		GUITween.ScaleFrom(heartImage,
		                   GUITween.Hash("scale",new Vector3(0f,0f,0f),
		              "time",time,"delay",delay,"islocal",true,
		              "easetype",GUITween.EaseType.spring,"looptype",GUITween.LoopType.none));
	}

	public void AnimateSmallHearts()
	{
		// The last two children are the hearts label and the price.
		for(int i=1;i<transform.childCount-2;i++)
		{
			GUITween.ScaleFrom(transform.GetChild(i).gameObject,
			                   GUITween.Hash("scale",new Vector3(0f,0f,0f),
			              "time",time,"delay",delay+time,"islocal",true,
			              "easetype",GUITween.EaseType.spring,"looptype",GUITween.LoopType.none));
		}
	}

	void GetAndSetNewScale()
	{
		float refWidthOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.x;
		float refHeightOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.y;

		newScale = heartImageDefScale/2f*(refHeightOfParentPanel/310f+refWidthOfParentPanel/475f);
	}
}
