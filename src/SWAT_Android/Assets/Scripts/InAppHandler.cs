using UnityEngine;
using System;
using System.Collections.Generic;

public static class InAppHandler
{
	public static event Action InAppCanceled;

	static InAppHandler()
	{
		GooglePlayBilling.purchaseSucceeded += purchaseSucceeded;
		GooglePlayBilling.purchaseFailed += purchaseFailed;
		GooglePlayBilling.pricesReceived += pricesReceived;
		GooglePlayBilling.QueryPrices(new string[] { "coins1", "coins2", "coins3", "coins4", "coins5", "coins6", "coins7", "coins8",
			"cash1", "cash2", "cash3", "cash4", "cash5", "cash6", "cash7", "cash8", "adremoval" });
	}

	public static void Purchase_Coins1() { GooglePlayBilling.PurchaseProduct("coins1"); }
	public static void Purchase_Coins2() { GooglePlayBilling.PurchaseProduct("coins2"); }
	public static void Purchase_Coins3() { GooglePlayBilling.PurchaseProduct("coins3"); }
	public static void Purchase_Coins4() { GooglePlayBilling.PurchaseProduct("coins4"); }
	public static void Purchase_Coins5() { GooglePlayBilling.PurchaseProduct("coins5"); }
	public static void Purchase_Coins6() { GooglePlayBilling.PurchaseProduct("coins6"); }
	public static void Purchase_Coins7() { GooglePlayBilling.PurchaseProduct("coins7"); }
	public static void Purchase_Coins8() { GooglePlayBilling.PurchaseProduct("coins8"); }
	public static void Purchase_Cash1() { GooglePlayBilling.PurchaseProduct("cash1"); }
	public static void Purchase_Cash2() { GooglePlayBilling.PurchaseProduct("cash2"); }
	public static void Purchase_Cash3() { GooglePlayBilling.PurchaseProduct("cash3"); }
	public static void Purchase_Cash4() { GooglePlayBilling.PurchaseProduct("cash4"); }
	public static void Purchase_Cash5() { GooglePlayBilling.PurchaseProduct("cash5"); }
	public static void Purchase_Cash6() { GooglePlayBilling.PurchaseProduct("cash6"); }
	public static void Purchase_Cash7() { GooglePlayBilling.PurchaseProduct("cash7"); }
	public static void Purchase_Cash8() { GooglePlayBilling.PurchaseProduct("cash8"); }
	public static void Purchase_AdRemoval() { GooglePlayBilling.PurchaseProduct("adremoval"); }

	static void purchaseSucceeded(string purchaseData, string signature)
	{
		ServerCallHandler.VerifyInappPurchase(UnityEngine.Object.FindObjectOfType<IAPScreenManager>(), purchaseData, signature, (code, message, sku) =>
		{
			if (code != ServerConstants.ResponceStatusCodes.Success)
			{
				purchaseFailed(message);
				return;
			}
			Debug.Log("InApp purchased: " + sku);
			if (sku == "adremoval")
				PreferenceManager.AdsRemoved = true;
		});
	}

	static void purchaseFailed(string error)
	{
		Debug.Log("InApp failed: " + error);
		if (InAppCanceled != null)
			InAppCanceled();
	}

	static void pricesReceived(Dictionary<string, string> prices)
	{
		foreach (KeyValuePair<string, string> price in prices)
			Constants.InApp_PriceList[price.Key] = price.Value;
	}
}
