using UnityEngine;

/// <summary>
/// Shared by the 5, 25, 50 and 100 pack animations, added at runtime when the shop opens: scales the
/// main heart (child 0) to the panel and pops it in, then pops the small hearts, the children between
/// it and the two labels. Each pack sets its own base heart scale, growing with the pack.
/// </summary>
public class USD_Animation : MonoBehaviour {

	protected float heartImageDefScale = 0.5f;
	// Removed once the delay and tween end, so reopening the shop adds it and replays the pop.
	protected bool removeWhenDone = true;
	private float newScale = 0.5f;
	private float time = 1f;
	private float delay = 0.5f;
	// Use this for initialization
	void Start () {

		GetAndSetNewScale();
		AnimateMainHeart();
		AnimateSmallHearts();
		if(removeWhenDone)
			Destroy(this,(delay+time));
	}

	public void AnimateMainHeart()
	{
		GameObject heartImage = transform.GetChild(0).gameObject;
		heartImage.transform.localScale = new Vector3(newScale,newScale,newScale);
		iTween.ScaleFrom(heartImage,
		                   iTween.Hash("scale",new Vector3(0f,0f,0f),
		              "time",time,"delay",delay,"islocal",true,
		              "easetype",iTween.EaseType.spring,"looptype",iTween.LoopType.none));
	}

	public void AnimateSmallHearts()
	{
		// The last two children are the hearts label and the price.
		for(int i=1;i<transform.childCount-2;i++)
		{
			iTween.ScaleFrom(transform.GetChild(i).gameObject,
			                   iTween.Hash("scale",new Vector3(0f,0f,0f),
			              "time",time,"delay",delay+time,"islocal",true,
			              "easetype",iTween.EaseType.spring,"looptype",iTween.LoopType.none));
		}
	}

	void GetAndSetNewScale()
	{
		float refWidthOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.x;
		float refHeightOfParentPanel = gameObject.GetComponent<RectTransform>().sizeDelta.y;

		// Averages height and width ratios against 310 by 475, as the 1 and 10 pack animations do.
		newScale = heartImageDefScale/2f*(refHeightOfParentPanel/310f+refWidthOfParentPanel/475f);
	}
}
