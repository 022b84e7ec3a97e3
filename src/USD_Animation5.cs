using UnityEngine;

/// <summary>
/// The 5 pack's heart: base scale 0.65, between the 1 and 10 packs.
/// </summary>
public class USD_Animation5 : USD_Animation {

	public USD_Animation5 () {
		heartImageDefScale = 0.65f;
	}
}
