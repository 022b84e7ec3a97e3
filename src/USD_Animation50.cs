using UnityEngine;

/// <summary>
/// The 50 pack's main and small hearts, base scale 1. Unlike the smaller packs it stays on the
/// panel, and ShopManager reruns both pops in place each time the shop opens again.
/// </summary>
public class USD_Animation50 : USD_Animation {

	public USD_Animation50 () {
		heartImageDefScale = 1f;
		removeWhenDone = false;
	}
}
