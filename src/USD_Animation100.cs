using UnityEngine;

/// <summary>
/// The 100 pack's main and small hearts, with the largest base scale, 1.2; it stays and reruns in
/// place as the 50 pack does.
/// </summary>
public class USD_Animation100 : USD_Animation {

	public USD_Animation100 () {
		heartImageDefScale = 1.2f;
		removeWhenDone = false;
	}
}
