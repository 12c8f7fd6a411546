// Stand-in for the Google Play in-app billing plugin: every purchase answers unpaid (cancelled) on the next frame and the store has no prices, unless a test's own call says otherwise.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

public class GooglePlayBilling : MonoBehaviour
{
	public static event Action<string, string> purchaseSucceeded;
	public static event Action<string> purchaseFailed;
	public static event Action<Dictionary<string, string>> pricesReceived;

	static bool payNext;
	static Dictionary<string, string> prices = new Dictionary<string, string>();

	string sku;
	bool paid;

	public static void PayNextPurchaseForTest()
	{
		payNext = true;
	}

	public static void SetPricesForTest(Dictionary<string, string> storePrices)
	{
		prices = storePrices;
		QueryPrices(prices.Keys.ToArray());
	}

	public static void QueryPrices(string[] skus)
	{
		Dictionary<string, string> found = new Dictionary<string, string>();
		foreach (string s in skus)
			if (prices.ContainsKey(s))
				found[s] = prices[s];
		if (pricesReceived != null)
			pricesReceived(found);
	}

	public static void PurchaseProduct(string sku)
	{
		GameObject go = new GameObject("~GooglePlayBilling");
		DontDestroyOnLoad(go);
		GooglePlayBilling purchase = go.AddComponent<GooglePlayBilling>();
		purchase.sku = sku;
		purchase.paid = payNext;
		payNext = false;
	}

	void Update()
	{
		Destroy(gameObject);
		if (!paid)
		{
			if (purchaseFailed != null)
				purchaseFailed("User cancelled the purchase of " + sku);
			return;
		}
		string data = JsonConvert.SerializeObject(new { orderId = "GPA." + Guid.NewGuid(), productId = sku, purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), purchaseState = 0 });
		if (purchaseSucceeded != null)
			purchaseSucceeded(data, Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(data))));
	}
}
