using UnityEngine;

/// <summary>
/// On the player; holds the "tap to start" text that a reborn player shows again.
/// </summary>
public class SkaterScript : MonoBehaviour
{

	public GameObject tapToStartText;
}
