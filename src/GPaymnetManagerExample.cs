using UnityEngine;

/// <summary>
/// Sells the six heart packs through the Android billing client. init registers the packs and
/// connects; the inventory that follows clears any pack still owned and shows the prices on the
/// Shop. Purchase blocks the store until the Shop opens it again, 5 s after the result.
/// </summary>
public class GPaymnetManagerExample
{

	public const string SMALLEST_PACK = "skater_smallest_pack";
	public const string SMALLER_PACK = "skater_smaller_pack";
	public const string SMALL_PACK = "skater_small_pack";
	public const string BIG_PACK = "skater_big_pack";
	public const string BIGGER_PACK = "skater_bigger_pack";
	public const string BIGGEST_PACK = "skater_biggest_pack";

	public static bool storeTemporarilyDisabled = false;
	private static bool ListnersAdded = false;

	public static void init ()
	{
		// The listeners are static, so they are added once however often the Shop starts.
		if (!ListnersAdded) {
			AndroidInAppPurchaseManager.Client.AddProduct (SMALLEST_PACK);
			AndroidInAppPurchaseManager.Client.AddProduct (SMALLER_PACK);
			AndroidInAppPurchaseManager.Client.AddProduct (SMALL_PACK);
			AndroidInAppPurchaseManager.Client.AddProduct (BIG_PACK);
			AndroidInAppPurchaseManager.Client.AddProduct (BIGGER_PACK);
			AndroidInAppPurchaseManager.Client.AddProduct (BIGGEST_PACK);

			AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
			AndroidInAppPurchaseManager.ActionRetrieveProductsFinished += OnRetrieveProductsFinished;
			AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
			AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
			ListnersAdded = true;
		}
		AndroidInAppPurchaseManager.Client.Connect ();
	}

	public static void Purchase (string SKU)
	{
		if (storeTemporarilyDisabled) {
			return;
		}
		storeTemporarilyDisabled = true;
		AndroidInAppPurchaseManager.Client.Purchase (SKU);
	}

	static void OnBillingConnected (BillingResult result)
	{
		if (result.isSuccess) {
			AndroidInAppPurchaseManager.Client.RetrieveProductDetails ();
		}
	}

	static void OnRetrieveProductsFinished (BillingResult result)
	{
		if (result.isSuccess) {
			// A pack still owned was paid but never consumed: consuming it now gives its hearts.
			foreach (string sku in AndroidInAppPurchaseManager.Client.Inventory.OwnedProducts) {
				AndroidInAppPurchaseManager.Client.Consume (sku);
			}
			GameObject.FindGameObjectWithTag ("Shop").GetComponent<ShopManager> ().SetLocalPrice ();
		}
	}

	static void OnProductPurchased (BillingResult result)
	{
		if (result.isSuccess) {
			AndroidInAppPurchaseManager.Client.Consume (result.sku);
		}
		GameObject.FindGameObjectWithTag ("Shop").GetComponent<ShopManager> ().EnableStoreAfter5Seconds ();
	}

	static void OnProductConsumed (BillingResult result)
	{
		if (result.isSuccess) {
			int hearts = 0;
			switch (result.sku) {
			case SMALLEST_PACK: hearts = 1; break;
			case SMALLER_PACK: hearts = 5; break;
			case SMALL_PACK: hearts = 10; break;
			case BIG_PACK: hearts = 25; break;
			case BIGGER_PACK: hearts = 50; break;
			case BIGGEST_PACK: hearts = 100; break;
			}
			PlayerPrefs.SetInt ("TotalLives", PlayerPrefs.GetInt ("TotalLives", 10) + hearts);
			GameObject.FindGameObjectWithTag ("Shop").GetComponent<ShopManager> ().GetHeartAndStars ();
			// The screen's own counts show the new hearts too.
			Camera.main.gameObject.SendMessage ("GetHeartAndStars");
		}
	}
}
