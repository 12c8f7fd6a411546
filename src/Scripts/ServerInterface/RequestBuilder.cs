/*
 * Builds a request object for each server page. Every builder creates a new request and adds build
 * type, app type, page name and IMEI entries to call_params, then the values that page needs. Most
 * builders also add the gang ID read from Constants.CachedServerData_GangBO at call time, so that
 * cached object must exist before they run; the login, registration and in-app verification
 * builders do not read it. The nested RequestParamKeys holds the parameter names that are sent.
 */
using UnityEngine;

public static class RequestBuilder
{
	/// <summary>
	/// Identifies the device alone and carries no gang ID, so it can be built before any gang data
	/// exists.
	/// </summary>
	public static request GetLoginRequestObject()
	{
		request loginReq = new request ();
		loginReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		loginReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		loginReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_login.aspx");
		loginReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		return loginReq;
	}
	/// <summary>
	/// Email and gang name are added exactly as passed; LoginSceneController passes the Play Games
	/// user ID as the email and a trimmed gang name.
	/// </summary>
	public static request GetRegistrationRequestObject(string email, string gangName)
	{
		request registerReq = new request ();
		registerReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		registerReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		registerReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		registerReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_register.aspx");
		registerReq.call_params.Add (RequestParamKeys.EmailAlias, email);
		registerReq.call_params.Add (RequestParamKeys.GangNameAlias, gangName);
		return registerReq;
	}
	/// <summary>
	/// Reads GangId when the request is built, so the cached gang object must already be set.
	/// </summary>
	public static request GetWeaponsRequestObject()
	{
		request productsReq = new request ();
		productsReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		productsReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		productsReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_getweaponsList.aspx");
		productsReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		productsReq.call_params.Add (RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		return productsReq;
	}
	/// <summary>
	/// The discount is passed as an int flag rather than a bool.
	/// </summary>
	public static request GetWeaponsPurchaseRequestObject(int itemID, int discounted)
	{
		request productPurchaseReq = new request ();
		productPurchaseReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		productPurchaseReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		productPurchaseReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_store.aspx");
		productPurchaseReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		productPurchaseReq.call_params.Add (RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		productPurchaseReq.call_params.Add (RequestParamKeys.ItemIDAlias, itemID);
		productPurchaseReq.call_params.Add (RequestParamKeys.IsDiscountedAlias, discounted);
		return productPurchaseReq;
	}

	/// <summary>
	/// The refill type goes under the key "Id", as RefillTpyeAlias defines.
	/// </summary>
	public static request GetRefillPurchaseRequestObject(int refillTpye)
	{
		request productPurchaseReq = new request ();
		productPurchaseReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		productPurchaseReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		productPurchaseReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_AvailstatsRefill.aspx");
		productPurchaseReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		productPurchaseReq.call_params.Add (RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		productPurchaseReq.call_params.Add (RequestParamKeys.RefillTpyeAlias, refillTpye);
		return productPurchaseReq;
	}
	/// <summary>
	/// Uses the same page as GetMissionStartRequestObject; missionStart 0 marks a plain stat sync,
	/// and no mission type or ID is added.
	/// </summary>
	public static request GetSyncRequestObject(int energy, int health, int stamina)
	{
		request syncReq = new request ();
		syncReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		syncReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		syncReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_sync.aspx");
		syncReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		syncReq.call_params.Add (RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		syncReq.call_params.Add (RequestParamKeys.SyncMissionStartStatusAlias, 0);
		syncReq.call_params.Add (RequestParamKeys.SyncEnergyAlias, energy);
		syncReq.call_params.Add (RequestParamKeys.SyncHealthAlias, health);
		syncReq.call_params.Add (RequestParamKeys.SyncStaminaAlias, stamina);
		return syncReq;
	}

	/// <summary>
	/// Same page and stats as a sync, but missionStart is 1 and the mission type and ID are added.
	/// </summary>
	public static request GetMissionStartRequestObject(int energy, int health, int stamina, int type, int missionID)
	{
		request syncReq = new request ();
		syncReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		syncReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		syncReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_sync.aspx");
		syncReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		syncReq.call_params.Add (RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		syncReq.call_params.Add (RequestParamKeys.SyncMissionStartStatusAlias, 1);
		syncReq.call_params.Add (RequestParamKeys.SyncEnergyAlias, energy);
		syncReq.call_params.Add (RequestParamKeys.SyncHealthAlias, health);
		syncReq.call_params.Add (RequestParamKeys.SyncStaminaAlias, stamina);
		syncReq.call_params.Add (RequestParamKeys.SyncMissionTypeAlias, type);
		syncReq.call_params.Add (RequestParamKeys.SyncMissionIDAlias, missionID);
		return syncReq;
	}

	/// <summary>
	/// Targets the mission-completed page while still sending missionStart 1 with the type and ID.
	/// The gains follow the stats; cash is a double while kill points, XP and gold are ints.
	/// </summary>
	public static request GetMissionCompleteRequestObject(int energy, int health, int stamina, int killPoints, int xp, int gold, double cash, int type, int missionID)
	{
		request missionCompleteReq = new request ();
		missionCompleteReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		missionCompleteReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		missionCompleteReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_MissionCompleted.aspx");
		missionCompleteReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		missionCompleteReq.call_params.Add (RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		missionCompleteReq.call_params.Add (RequestParamKeys.SyncMissionStartStatusAlias, 1);
		missionCompleteReq.call_params.Add (RequestParamKeys.SyncEnergyAlias, energy);
		missionCompleteReq.call_params.Add (RequestParamKeys.SyncHealthAlias, health);
		missionCompleteReq.call_params.Add (RequestParamKeys.SyncStaminaAlias, stamina);
		missionCompleteReq.call_params.Add (RequestParamKeys.MissionCompleteKillPointsAlias, killPoints);
		missionCompleteReq.call_params.Add (RequestParamKeys.MissionCompleteXPPointsAlias, xp);
		missionCompleteReq.call_params.Add (RequestParamKeys.MissionCompleteGoldAlias, gold);
		missionCompleteReq.call_params.Add (RequestParamKeys.MissionCompleteCashAlias, cash);
		missionCompleteReq.call_params.Add (RequestParamKeys.SyncMissionTypeAlias, type);
		missionCompleteReq.call_params.Add (RequestParamKeys.SyncMissionIDAlias, missionID);

		return missionCompleteReq;
	}
	/// <summary>
	/// Only the leaderboard category is added beyond the common and gang entries.
	/// </summary>
	public static request GetLoadLeaderboardRequestObject(int leaderboardType)
	{
		request leaderboardReq = new request ();
		leaderboardReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		leaderboardReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		leaderboardReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_LeadersBoard.aspx");
		leaderboardReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		leaderboardReq.call_params.Add (RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		leaderboardReq.call_params.Add (RequestParamKeys.LeaderboardTypeAlias, leaderboardType);

		return leaderboardReq;
	}
	/// <summary>
	/// Carries no gang ID. Fixed game key and market strings are sent, and the purchase JSON,
	/// signature and order ID are forwarded unchanged.
	/// </summary>
	public static request GetInAppVerifyRequestObject(int actionType, string jsonData, string signature, string orderID)
	{
		request inAppVerificationReq = new request ();
		inAppVerificationReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		inAppVerificationReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		inAppVerificationReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_inAppServerLogs.aspx");
		inAppVerificationReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		inAppVerificationReq.call_params.Add (RequestParamKeys.GameIDAlias, "USSpecialForceTrainingGame-Android");
		inAppVerificationReq.call_params.Add (RequestParamKeys.InAppMarketAlias, "google");
		inAppVerificationReq.call_params.Add (RequestParamKeys.InAppActionTypeAlias, actionType);
		inAppVerificationReq.call_params.Add (RequestParamKeys.InAppJSONDataAlias, jsonData);
		inAppVerificationReq.call_params.Add (RequestParamKeys.InAppSignatureAlias, signature);
		inAppVerificationReq.call_params.Add (RequestParamKeys.InAppOrderIDAlias, orderID);
		return inAppVerificationReq;
	}

	/// <summary>
	/// Posts to the same store page as a weapon purchase but sends no item ID. It sets
	/// IsUpgradeItems to 1 and sends the cash and gold values under the cashTodeduct and
	/// goldTodeduct keys.
	/// </summary>
	public static request GetItemUpgradedRequestObject(int cashDelta,int goldDelta)
	{
		request itemUpgradedReq= new request ();
		itemUpgradedReq.call_params.Add (RequestParamKeys.BuildTypeAlias, 2);
		itemUpgradedReq.call_params.Add (RequestParamKeys.AppTypeAlias, 2600);
		itemUpgradedReq.call_params.Add (RequestParamKeys.PageNameAlias, "gw3d_store.aspx");
		itemUpgradedReq.call_params.Add (RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE);
		itemUpgradedReq.call_params.Add (RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		itemUpgradedReq.call_params.Add (RequestParamKeys.cashDelta, cashDelta);
		itemUpgradedReq.call_params.Add (RequestParamKeys.goldDelta, goldDelta);
		itemUpgradedReq.call_params.Add (RequestParamKeys.IsUpgradeItems, 1);
		return itemUpgradedReq;
	}

	/// <summary>
	/// The string values are the wire names and often differ from the constant names, for example
	/// GangNameAlias is "name" and EmailAlias is "eid". Changing a value changes what the server
	/// receives for every builder that uses it.
	/// </summary>
	public static class RequestParamKeys
	{
		public const string IMEI_Alias = "imeiNumber";
		public const string BuildTypeAlias = "buildType";
		public const string AppTypeAlias = "appType";
		public const string PageNameAlias = "PageName";
		public const string EmailAlias = "eid";
		public const string GangNameAlias = "name"; 
		public const string GangIDAlias = "gangId";
		public const string GameIDAlias = "gameKey";
		public const string ItemIDAlias = "ItemId";
		public const string IsDiscountedAlias = "IsDiscounted";
		public const string RefillTpyeAlias = "Id";
		public const string SyncEnergyAlias = "CurrentEnergy";
		public const string SyncHealthAlias = "CurrentHealth";
		public const string SyncStaminaAlias = "CurrentStamina";
		public const string SyncMissionStartStatusAlias = "missionStart";
		public const string SyncMissionTypeAlias = "missionType";
		public const string SyncMissionIDAlias = "missionID";
		public const string MissionCompleteKillPointsAlias = "KillPointsGained";
		public const string MissionCompleteXPPointsAlias = "ExperiencePointsGained";
		public const string MissionCompleteCashAlias = "CashGained";
		public const string MissionCompleteGoldAlias = "GoldGained";
		public const string LeaderboardTypeAlias = "leaderBoardCategory";
		public const string InAppSignatureAlias = "signature";
		public const string InAppJSONDataAlias = "jsonData";
		public const string InAppActionTypeAlias = "actionType";
		public const string InAppOrderIDAlias = "orderId";
		public const string InAppMarketAlias = "market";
		public const string cashDelta = "cashTodeduct";
		public const string goldDelta = "goldTodeduct";
		public const string IsUpgradeItems = "IsUpgradeItems";
	}
}
