// Stand-in for the Android in-app billing plug-in (AndroidInAppPurchaseManager). Plain: it sells
// the products the game registers at the prices of a catalogue that the host sets, as a store's
// console would. It answers unpaid: every purchase fails, unless a test's own call to
// SucceedNextPurchase lets the next one through. Results arrive at once through the events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class BillingResult
{
	public bool isSuccess;
	public string sku;
}

public class BillingProduct
{
	public string LocalizedPrice;
}

public class BillingInventory
{
	internal Dictionary<string, BillingProduct> products = new Dictionary<string, BillingProduct> ();
	internal List<string> owned = new List<string> ();

	public BillingProduct GetProductDetails (string sku)
	{
		BillingProduct product;
		return products.TryGetValue (sku, out product) ? product : null;
	}

	public List<string> OwnedProducts { get { return new List<string> (owned); } }
}

public class AndroidInAppPurchaseManager
{
	// The store console's price list: product id to the price shown to the player.
	public static Dictionary<string, string> catalogue = new Dictionary<string, string> ();

	public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager ();

	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProductsFinished;
	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;

	List<string> registered = new List<string> ();
	bool connected, nextPurchasePaid;

	public BillingInventory Inventory { get; private set; }

	AndroidInAppPurchaseManager ()
	{
		Inventory = new BillingInventory ();
	}

	public void AddProduct (string sku)
	{
		if (!registered.Contains (sku)) registered.Add (sku);
	}

	public void Connect ()
	{
		connected = true;
		Raise (ActionBillingSetupFinished, true, null);
	}

	public void RetrieveProductDetails ()
	{
		foreach (string sku in registered) {
			if (catalogue.ContainsKey (sku))
				Inventory.products [sku] = new BillingProduct { LocalizedPrice = catalogue [sku] };
		}
		Raise (ActionRetrieveProductsFinished, connected, null);
	}

	public void Purchase (string sku)
	{
		bool paid = connected && nextPurchasePaid && Inventory.products.ContainsKey (sku);
		nextPurchasePaid = false;
		if (paid) Inventory.owned.Add (sku);
		Debug.Log ("Billing: purchase of " + sku + (paid ? " paid" : " not paid"));
		Raise (ActionProductPurchased, paid, sku);
	}

	public void Consume (string sku)
	{
		Raise (ActionProductConsumed, Inventory.owned.Remove (sku), sku);
	}

	// For a test only: the next purchase is paid.
	public void SucceedNextPurchase ()
	{
		nextPurchasePaid = true;
	}

	static void Raise (Action<BillingResult> handler, bool success, string sku)
	{
		if (handler != null) handler (new BillingResult { isSuccess = success, sku = sku });
	}
}
