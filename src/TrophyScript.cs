using UnityEngine;

/// <summary>
/// Expects a BoxCollider2D and SpriteRenderer on the same object, as StarScript does.
/// </summary>
public class TrophyScript : MonoBehaviour
{

	MainCamPlayScreen mcps;

	void Start ()
	{
		mcps = Camera.main.GetComponent<MainCamPlayScreen> ();
		GetComponent<BoxCollider2D> ().isTrigger = true;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Player") {
			GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			mcps.TrophyWasCollected ();
		}
	}

	public void EnableMeForCheckPoint ()
	{
		GetComponent<SpriteRenderer> ().enabled = true;
		GetComponent<BoxCollider2D> ().enabled = true;
	}
}
