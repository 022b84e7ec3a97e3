using UnityEngine;

/// <summary>
/// On the player. The move and jump buttons stand at 0.6; a held button stands at 0.3, as the press
/// halves it, and its release sets it back.
/// </summary>
public class Movement : MonoBehaviour
{

	public float minimumSpeed;
	public static bool isDead = false;
	public static bool isStarted = false;
	public GameObject moveBtn;
	public GameObject jumpBtn;

	public void MoveButtonReleased ()
	{
		moveBtn.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
	}

	public void JumpButtonReleased ()
	{
		jumpBtn.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
	}
}
