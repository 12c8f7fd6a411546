// Stand-ins for the ad networks (MoPub, Tapjoy, PlayHaven/AdMob/Chartboost through AdManager, Tapdaq): each call is only logged, no ad is requested or shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MoPubAndroid
{
	public static void reportApplicationOpen()
	{
		Debug.Log("MoPub: reportApplicationOpen");
	}
}

public class MoPubManager
{
	public static event Action onInterstitialFailedEvent;
}

public class TapjoyPlugin
{
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;

	public static void RequestTapjoyConnect(string appID, string secretKey, Dictionary<string, object> flags)
	{
		Debug.Log("Tapjoy: RequestTapjoyConnect " + appID);
	}

	public static void ActionComplete(string actionID)
	{
		Debug.Log("Tapjoy: ActionComplete " + actionID);
	}
}

public class AdManager
{
	public static void ShowPHContent(string placement)
	{
		Debug.Log("AdManager: ShowPHContent " + placement);
	}

	public static void RequestAdMobInterstitial()
	{
		Debug.Log("AdManager: RequestAdMobInterstitial");
	}

	public static void showChartBoost()
	{
		Debug.Log("AdManager: showChartBoost");
	}

	public static void ShowAdmonInterstitial()
	{
		Debug.Log("AdManager: ShowAdmonInterstitial");
	}
}

public class TapdaqAdManagerU4
{
	public static void LoadCP(int level)
	{
		Debug.Log("Tapdaq: LoadCP " + level);
	}
}
