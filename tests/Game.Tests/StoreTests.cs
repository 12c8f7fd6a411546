using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The Menu's gun shop, IAP screen, in-app verification and reward popup (J5..J11), started as the example starts it.
public class StoreTests : GameTest, IDisposable
{
	NewStoreScript store;
	IAPScreenManager iap;

	void OpenMenu(int gold = 0, int cash = 0)
	{
		Scenes.Start("Menu", () => EngineHost.Step());
		EngineHost.Run(1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		store = UnityEngine.Object.FindObjectOfType<NewStoreScript>();
		iap = UnityEngine.Object.FindObjectOfType<IAPScreenManager>();
		if (gold + cash > 0)
			ServerCallHandler.SyncMissionComplete(store, 10, 100, 10, 0, 10, gold, cash, 0, 1, (code, msg) => Assert.Equal(ServerConstants.ResponceStatusCodes.Success, code));
	}

	static void Tap(params string[] buttons)
	{
		foreach (string b in buttons)
		{
			EngineHost.Step(0.02f, () => Scenes.Press(b));
			EngineHost.Run(2f);
		}
	}

	static void Until(Func<bool> done)
	{
		for (Stopwatch w = Stopwatch.StartNew(); !done() && w.ElapsedMilliseconds < 10000; Thread.Sleep(2))
			EngineHost.Step();
		Assert.True(done());
	}

	static bool Shown(AnimateTweenUsingPositionArray screen)
	{
		return screen.transform.localPosition == screen.positions[0];
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("SNIPER_CONTROLLER_URL", null);
	}

	static ControllerServer Server()
	{
		ControllerServer server = ControllerServer.Start(FreePort());
		Environment.SetEnvironmentVariable("SNIPER_CONTROLLER_URL", server.Url);
		return server;
	}

	[Fact]
	public void BrowsingShowsEachGunsStatsPriceLockAndModel()
	{
		OpenMenu();
		Tap("OnMachineGun", "Sniper2");
		Assert.Equal("20", store.GunPrice.text);
		Assert.Equal("25", store.DamageText.text);
		Assert.True(store.LevelNeededGO.activeSelf);
		Assert.Equal("2", store.LevelNeededGO.GetComponentInChildren<TextMesh>().text);
		Assert.True(store.ButtonBuyGun.transform.FindChild("Coins").gameObject.activeSelf);
		Assert.True(store.Guns[1].activeSelf && !store.Guns[0].activeSelf);
		Tap("OnRifle");
		Assert.Equal("1000", store.GunPrice.text);
		Assert.True(store.ButtonBuyGun.transform.FindChild("Cash").gameObject.activeSelf);
		Tap("OnSpecial", "Special3");
		Assert.Equal("2000", store.GunPrice.text);
		Assert.True(store.Guns[10].activeSelf);
		store.gameObject.SendMessage("OnMachineGun", NewStoreScript.GunIDForGunMoveCounter.Sniper10, SendMessageOptions.RequireReceiver);
		EngineHost.Run(1f);
		Assert.Equal("250000", store.GunPrice.text);
		Assert.True(store.DownSpritesSniper[9].activeSelf && store.Guns[26].activeSelf);
		Assert.Single(store.DownSpritesSniper, s => s.activeSelf);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun(true);
		Tap("Sniper1");
		Assert.True(store.EquippedTag.activeSelf && !store.ButtonquipGun.activeSelf && !store.LevelNeededGO.activeSelf);
	}

	[Fact]
	public void BuyingAnAffordableGunChargesOnceUnlocksAndEquipsIt()
	{
		OpenMenu(gold: 50);
		Tap("OnMachineGun", "Sniper2", "OnSelectGun");
		Assert.Equal(1, PreferenceManager.getSelectedGun());
		Tap("OnBuyGun");
		Assert.True(Constants.getIsGunUnLocked(2));
		Assert.Equal(30, Constants.getPlayerCoins());
		Assert.Equal("30", store.txtPlayerCoins.text);
		Assert.True(store.ButtonquipGun.activeSelf && !store.ButtonBuyGun.activeSelf && !store.MenuScript.ConnectingScreen.activeSelf);
		Tap("OnSelectGun");
		Assert.Equal(2, PreferenceManager.getSelectedGun());
	}

	[Theory]
	[InlineData("Sniper2", "coins2", true)]
	[InlineData("Sniper3", "cash1", false)]
	public void AnUnaffordableGunOffersTheProductCoveringTheGapAndReopensItsPanelWhenCancelled(string gun, string sku, bool gold)
	{
		OpenMenu();
		Tap("OnMachineGun", gun, "OnBuyGun");
		EngineHost.Run(1f);
		Assert.Contains("InApp failed: User cancelled the purchase of " + sku, EngineHost.Log);
		Assert.True(Shown(iap.IAPScreen) && Shown(gold ? iap.CoinsPanel : iap.CashPanel));
		Assert.False(Shown(gold ? iap.CashPanel : iap.CoinsPanel));
		Assert.Equal(!gold, Constants.CashSelected);
		Assert.False(Constants.getIsGunUnLocked(gun == "Sniper2" ? 2 : 3));
	}

	[Fact]
	public void UpgradingWithEnoughCashAsksFirstThenChargesAndRaisesTheStat()
	{
		OpenMenu(cash: 5000);
		Tap("OnDamage", "OnUpgradeWithCash");
		Assert.True(Shown(store.UpgradeConfirmation));
		Tap("OnUpgradeConfirmationNo");
		Assert.False(Shown(store.UpgradeConfirmation));
		Assert.Equal(5000, Constants.getPlayerCash());
		Tap("OnUpgradeWithCash", "OnUpgradeConfirmationYes");
		Assert.Equal(30, PreferenceManager.getAirGunDamage(0));
		Assert.Equal(1, PreferenceManager.getAirGunDamageLevel(0));
		Assert.Equal("30", store.DamageText.text);
		Assert.Equal(4900, Constants.getPlayerCash());
		Assert.Equal("4900", store.txtPlayerCash.text);
		Assert.Equal("200", store.txtGunUpgradeCostCash.text);
		Assert.False(Shown(store.UpgradeConfirmation) || store.flareobject.activeSelf);
		Tap("onUpgradeGunPressed");
		Assert.Equal(4900 - int.Parse(store.txtGunUpgradeCost.text), Constants.getPlayerCash());
	}

	[Theory]
	[InlineData("OnUpgradeWithCoins", true)]
	[InlineData("OnUpgradeWithCash", false)]
	public void UpgradingWithoutEnoughOpensTheIAPPanelOfThatCurrency(string button, bool gold)
	{
		OpenMenu();
		Tap("OnStability", button);
		Assert.False(Shown(store.UpgradeConfirmation));
		Assert.True(Shown(iap.IAPScreen) && Shown(gold ? iap.CoinsPanel : iap.CashPanel) && store.MenuScript.isIAPView);
	}

	[Fact]
	public void ALongUpgradeRaisesTheStatWhenItsTimerEnds()
	{
		PreferenceManager.upgradeAirGunZoomLevel(0, 3);
		OpenMenu(gold: 50);
		Tap("OnZoom", "OnUpgradeWithCoins", "OnUpgradeConfirmationYes");
		Assert.Equal(42, Constants.getPlayerCoins());
		Assert.Equal(4, PreferenceManager.getAirGunZoomLevel(0));
		Assert.Equal(2f, PreferenceManager.getAirGunZoom(0));
		PreferenceManager.upgradeAirGunDamageLevel(0, 3);
		Tap("OnDamage", "OnUpgradeWithCoins", "OnUpgradeConfirmationYes");
		EngineHost.Run(60f);
		Assert.Equal(3f, PreferenceManager.getAirGunZoom(0));
	}

	[Theory]
	[InlineData(false, Constants.Android_Scene.GAMEPLAY, "Menu")]
	[InlineData(true, Constants.Android_Scene.LOADING, "LoadingScene")]
	public void LeavingTheShop(bool fromMenu, Constants.Android_Scene scene, string level)
	{
		OpenMenu();
		store.ShowInAppPanel(false);
		EngineHost.Run(2f);
		Assert.True(Shown(iap.CashPanel) && Constants.CashSelected);
		Tap("onBackPressed");
		Assert.Equal(Constants.Android_Scene.MENU, Constants.Current_Scene);
		Assert.False(store);
		store = UnityEngine.Object.FindObjectOfType<NewStoreScript>();
		bool played = false;
		NewStoreScript.OnStorePlayPressed += () => played = true;
		Constants.StoreFromMenu = fromMenu;
		EngineHost.Step(0.02f, () => Scenes.Press("onPlayPressed"));
		Assert.True(played && !store.gameObject.activeSelf);
		Assert.Equal(scene, Constants.Current_Scene);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void IAPScreenPanelsPricesAndCancelledOffers()
	{
		GooglePlayBilling.SetPricesForTest(new Dictionary<string, string> { ["coins1"] = "$0.99", ["cash8"] = "$99.99" });
		OpenMenu();
		Assert.Equal("$0.99", iap.inAppPrices[0].priceText.GetComponent<TextMesh>().text);
		Assert.Equal("$99.99", iap.inAppPrices[15].priceText.GetComponent<TextMesh>().text);
		Tap("onDirectCoins");
		Assert.True(Shown(iap.IAPScreen) && Shown(iap.CoinsPanel) && !Shown(iap.CoinsButton));
		Tap("onBACK");
		Assert.False(Shown(iap.IAPScreen) || Shown(iap.CoinsPanel));
		Tap("onGetCash");
		Assert.True(Shown(iap.CashPanel) && !Shown(iap.CashButton));
		Tap("onBACK");
		Assert.True(!Shown(iap.CashPanel) && Shown(iap.CashButton));
		int cancelled = 0;
		InAppHandler.InAppCanceled += () => cancelled++;
		Tap("Offer6bSelected", "Offer12aSelected", "removeAdsSelected");
		Assert.Equal(3, cancelled);
		Assert.Contains("InApp failed: User cancelled the purchase of cash7", EngineHost.Log);
		Assert.False(PreferenceManager.AdsRemoved);
		Assert.Equal(0, Constants.getPlayerCoins() + Constants.getPlayerCash());
	}

	[Fact]
	public void APaidPurchaseIsVerifiedByTheControllerAndSetsTheBalances()
	{
		using (Server())
		{
			OpenMenu();
			GooglePlayBilling.PayNextPurchaseForTest();
			Tap("Offer1Selected");
			Until(() => Constants.getPlayerCoins() == 15);
			GooglePlayBilling.PayNextPurchaseForTest();
			Tap("Offer7Selected");
			Until(() => Constants.getPlayerCash() == 2070);
			Assert.Equal(15, Constants.getPlayerCoins());
			GooglePlayBilling.PayNextPurchaseForTest();
			Tap("removeAdsSelected");
			Until(() => PreferenceManager.AdsRemoved);
		}
	}

	[Theory]
	[InlineData("not json", true, true)]
	[InlineData("{\"orderId\":\"GPA.1\",\"productId\":\"coins8\",\"purchaseState\":0}", false, true)]
	[InlineData("{\"orderId\":\"GPA.1\",\"productId\":\"coins8\",\"purchaseState\":0}", true, false)]
	public void BadPurchaseDataOrNoServerAnswersNoResponce(string data, bool signed, bool serverUp)
	{
		using (Server())
		{
			OpenMenu();
			if (!serverUp)
				Environment.SetEnvironmentVariable("SNIPER_CONTROLLER_URL", "http://127.0.0.1:" + FreePort() + "/client/controllerPage.aspx");
			string signature = signed ? Convert.ToBase64String(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(data))) : "forged";
			ServerConstants.ResponceStatusCodes? answer = null;
			ServerCallHandler.VerifyInappPurchase(iap, data, signature, (code, msg, sku) => answer = code);
			Until(() => answer != null);
			Assert.Equal(ServerConstants.ResponceStatusCodes.NoResponce, answer);
			Assert.Equal(0, Constants.getPlayerCoins());
		}
	}

	[Theory]
	[InlineData(1, 5, 10, 500, "CashGoldGun")]
	[InlineData(1, 0, 10, 500, "CashGold")]
	[InlineData(2, 0, 0, 500, "Cash")]
	[InlineData(3, 0, 70, 0, "RP")]
	[InlineData(0, 0, 10, 10, null)]
	public void TheRewardPopupShowsTheNewsRewardAndClosesWithItsCallback(int category, int item, int gold, int cash, string shown)
	{
		OpenMenu();
		RewardPopupHandler popup = UnityEngine.Object.FindObjectOfType<RewardPopupHandler>();
		bool closed = false;
		popup.SetUp(new LeaderBoardNewsBo { newsTitle = "News", news = "You won", newscategory = category, itemid = item, gold = gold, cash = cash }, () => closed = true);
		EngineHost.Run(1f);
		Assert.True(Shown(popup.GetComponent<AnimateTweenUsingPositionArray>()));
		Assert.Equal("News", popup.transform.FindChild("Title").GetComponent<TextMesh>().text);
		foreach (string part in new[] { "CashGoldGun", "CashGold", "Cash", "RP" })
			Assert.Equal(part == shown, popup.transform.FindChild(part).gameObject.activeSelf);
		if (shown != null)
			Assert.Equal(shown == "RP" ? "70" : "500", popup.transform.FindChild(shown).FindChild(shown == "RP" ? "RP" : "Cash").GetComponent<TextMesh>().text);
		Assert.Equal(item > 0, Constants.getIsGunUnLocked(5));
		Tap("OnOKPressed");
		Assert.True(closed);
		Assert.False(Shown(popup.GetComponent<AnimateTweenUsingPositionArray>()));
	}
}
