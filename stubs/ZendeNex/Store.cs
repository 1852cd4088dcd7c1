// Stands in for the app store behind the platform SDK: price rows for the products asked, and purchases that come back unpaid.
using UnityEngine;

public partial class ZendeNex
{
	/// <summary>The store's answer to purchases: unpaid, unless a test's own call sets TestPays.</summary>
	public static class Store
	{
		public static bool TestPays;
	}

	/// <summary>A price row per product: [0] id, [1] title, [2] the localised price.</summary>
	public static void QueryItems(GameObject go, string callback, string[] productIds)
	{
		string[][] items = new string[productIds.Length][];
		for (int i = 0; i < productIds.Length; i++) {
			string id = productIds[i];
			string title = id.Substring(id.LastIndexOf('.') + 1);
			items[i] = new string[] { id, title, "NT$" + Price(title) + ".00" };
		}
		Send(go, callback, items);
	}

	static int Price(string title)
	{
		switch (title) {
		case "pouch": return 150;
		case "bag": return 300;
		case "box": return 990;
		case "crate": return 1990;
		default: return 30;
		}
	}

	/// <summary>[0] paid ("True"/"False"), [1] the order id, [2] the product id.</summary>
	public static void PurchaseItem(GameObject go, string callback, string productId)
	{
		bool paid = Store.TestPays && HasNetwork();
		Send(go, callback, new string[] { paid.ToString(), paid ? RandomString32() : string.Empty, productId });
	}

	/// <summary>[0] paid, [1] seconds the subscription runs, [2] the order id, [3] the product id.</summary>
	public static void SubscribeItem(GameObject go, string callback, string productId)
	{
		bool paid = Store.TestPays && HasNetwork();
		Send(go, callback, new string[] { paid.ToString(), paid ? "2592000" : "0", paid ? RandomString32() : string.Empty, productId });
	}

	/// <summary>[i][0] id, [i][1] subscribed, [i][2] seconds left: not subscribed.</summary>
	public static void QuerySubscription(GameObject go, string callback, string[] productIds)
	{
		string[][] items = new string[productIds.Length][];
		for (int i = 0; i < productIds.Length; i++) {
			items[i] = new string[] { productIds[i], "false", "0" };
		}
		Send(go, callback, items);
	}

	/// <summary>The server's purchase check: an unpaid purchase is refused (purchase_complete_1).</summary>
	public static void PurchaseComplete(string payload, string signature, GameObject go, string ok, string fail)
	{
		if (!HasNetwork()) {
			Fail(go, fail, ERROR_NO_NETWORK, null);
		} else if (Store.TestPays) {
			Send(go, ok, null);
		} else {
			Fail(go, fail, ERROR_SERVER, "purchase_complete_1");
		}
	}
}
