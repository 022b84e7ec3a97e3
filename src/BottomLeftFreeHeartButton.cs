using UnityEngine;

/// <summary>
/// On the start screen's free-heart button; MainCamStartScene calls it when the button is released.
/// </summary>
public class BottomLeftFreeHeartButton : MonoBehaviour
{

	public void ShowBottomLeftVideo ()
	{
		// Without a ready video the tap does nothing.
		if (AdColony.IsV4VCAvailable (AllAdsManager.ADCOLONY_ZONE_ID)) {
			AllAdsManager.ShowVideo ();
		}
	}
}
