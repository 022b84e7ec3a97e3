using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the world select's "Background": shows the sprite of the world whose card is centred; the
/// city and the "more" card share one.
/// </summary>
public class WS_Background : MonoBehaviour
{

	public Sprite cityOrMoreBackground;
	public Sprite forestBackground;
	public Sprite desertBackground;

	public void ChangeToForest ()
	{
		GetComponent<Image> ().sprite = forestBackground;
	}

	public void ChangeToDesert ()
	{
		GetComponent<Image> ().sprite = desertBackground;
	}

	public void ChangeToCityOrMore ()
	{
		GetComponent<Image> ().sprite = cityOrMoreBackground;
	}
}
