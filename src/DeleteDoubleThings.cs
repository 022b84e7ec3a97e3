using UnityEngine;

/// <summary>
/// The SoundManager and the Shop are kept across scene loads, and every screen's scene holds them
/// again; the first one found is the kept one, and the copies the scene brought are destroyed.
/// </summary>
public class DeleteDoubleThings
{

	public static void DeleteNow ()
	{
		DeleteCopies ("SoundManager");
		DeleteCopies ("Shop");
	}

	static void DeleteCopies (string tag)
	{
		GameObject[] found = GameObject.FindGameObjectsWithTag (tag);
		for (int i = 1; i < found.Length; i++) {
			Object.Destroy (found [i]);
		}
	}
}
