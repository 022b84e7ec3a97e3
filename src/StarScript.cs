/*
 * Makes a collectible star. It keeps an inactive particle effect as child 0, shows that effect
 * when the Player touches it, hides itself and tells MainCamPlayScreen. EnableMeForCheckPoint
 * restores it with a fresh effect.
 */
using UnityEngine;

public class StarScript : MonoBehaviour {


	public GameObject starCollectedparticle;


	MainCamPlayScreen mcps;

	// Use this for initialization
	void Start () 
	{
		AddStarParticles();
		mcps = Camera.main.GetComponent<MainCamPlayScreen>();

		GetComponent<BoxCollider2D>().isTrigger = true;
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			transform.GetChild(0).gameObject.SetActive(true);
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			mcps.StarWasCollected();
		}
	}		

	void AddStarParticles()
	{
		var instantiatedParticle = Instantiate(starCollectedparticle,transform.position,Quaternion.identity) as GameObject;
		instantiatedParticle.SetActive(false);
		instantiatedParticle.transform.SetParent(transform);
	}

	public void EnableMeForCheckPoint()
	{
		// Destroy is deferred to the end of the frame, so the new particle becomes child 0 only
		// after the old one is removed.
		Destroy(transform.GetChild(0).gameObject);
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<BoxCollider2D>().enabled = true;
		AddStarParticles();
	}

}
