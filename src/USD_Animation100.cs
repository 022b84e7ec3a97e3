using UnityEngine;

/// <summary>
/// Same as the 50 pack animation with the largest base heart scale, 1.2.
/// </summary>
public class USD_Animation100 : USD_Animation50 {

	public USD_Animation100 () {
		heartImageDefScale = 1.2f;
	}
}
