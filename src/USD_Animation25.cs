using UnityEngine;

/// <summary>
/// The 25 pack's heart: base scale 0.9, between the 10 and 50 packs.
/// </summary>
public class USD_Animation25 : USD_Animation {

	public USD_Animation25 () {
		heartImageDefScale = 0.9f;
	}
}
