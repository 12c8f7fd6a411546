using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterMenu()
	{
		// Menu: level screens, gun shop (NewStoreScript), IAP screen, store tutorial, reward popup.
		EngineHost.RegisterScene("Menu", () =>
		{
			MainMenu menu = Add<MainMenu>("MainMenu");
			menu.ViewScreens = new[] { MenuTween("LevelsMain", null, 0), MenuTween("LevelsTraining", null, 1), MenuTween("StoreCategory", null, 1) };
			menu.selectSound = Sound("SelectSound", menu.transform);
			menu.ConnectingScreen = Blank("ConnectingScreen", menu.transform);
			menu.ConnectingText = Text("ConnectingText", menu.ConnectingScreen.transform);
			menu.ConnectingScreen.SetActive(false);

			AnimateTweenUsingPositionArray iapScreen = MenuTween("IAPScreen", null, 1);
			IAPScreenManager iap = iapScreen.gameObject.AddComponent<IAPScreenManager>();
			Transform it = iapScreen.transform;
			iap.IAPScreen = iapScreen;
			iap.MenuScript = menu;
			iap.CoinsPanel = MenuTween("CoinsPanel", it, 1);
			iap.CashPanel = MenuTween("CashPanel", it, 1);
			iap.CoinsButton = MenuTween("CoinsButton", it, 0);
			iap.CashButton = MenuTween("CashButton", it, 0);
			string[] skus = { "coins1", "coins2", "coins3", "coins4", "coins5", "coins6", "coins7", "coins8",
				"cash1", "cash2", "cash3", "cash4", "cash5", "cash6", "cash7", "cash8", "adremoval" };
			iap.inAppPrices = Array.ConvertAll(skus, s => new IAPScreenManager.InappProduct { productId = s, priceText = Text("Price_" + s, it).gameObject });

			GunBuyStoreTutorial tutorial = Add<GunBuyStoreTutorial>("GunBuyStoreTutorial");
			tutorial.WelcomeDialogue = Hidden("WelcomeDialogue", tutorial.transform);
			tutorial.GunSelection = Hidden("GunSelection", tutorial.transform);
			tutorial.GunBuy = Hidden("GunBuy", tutorial.transform);
			tutorial.GunBuyConfirmation = Hidden("GunBuyConfirmation", tutorial.transform);
			tutorial.GunEquip = Hidden("GunEquip", tutorial.transform);
			Add<Sniper3DLevelManager>("CampaignLevels").isCampaign = true;
			AnimateTweenUsingPositionArray modes = MenuTween("LevelModes", null, 0);
			modes.gameObject.AddComponent<GameModes>().PlayerModelCamera = Blank("PlayerModelCamera", modes.transform);

			NewStoreScript store = Add<NewStoreScript>("Store");
			Transform st = store.transform;
			store.MenuScript = menu;
			store.IAPScreen = iapScreen;
			store.LevelModes = modes;
			store.LevelScreen = menu.ViewScreens[0];
			store.LevelScreen2 = MenuTween("LevelScreen2", null, 0);
			store.TrainingLevelScreen = menu.ViewScreens[1];
			store.ButtonsCategorySection = menu.ViewScreens[2];
			store.txtPlayerCash = Text("PlayerCash", st, "0");
			store.txtPlayerCoins = Text("PlayerCoins", st, "0");
			store.txtGunUpgradeCost = Text("GunUpgradeCost", st);
			store.txtGunPrice = Text("GunPriceLocked", st);
			store.txtGunTitle = Text("GunTitle", st);
			store.GunPrice = Text("GunPrice", st);
			store.txtGunUpgradeCostCoins = Text("UpgradeCostCoins", st);
			store.txtGunUpgradeCostCash = Text("UpgradeCostCash", st);
			store.UpGradeConfirmationText = Text("UpgradeConfirmationText", st);
			store.UpGradeArriveText = Text("UpgradeArriveText", st);
			store.LevelNeededGO = Blank("LevelNeeded", st);
			Text("LvlNumber", store.LevelNeededGO.transform);
			store.selectedSprite = Blank("Selected", st);
			store.lockSprite = Blank("Lock", st);
			store.gunUpgradeBarSprite = Blank("UpgradeBar", st);
			store.GunUpgradePanel = Blank("GunUpgradePanel", st);
			store.GunBuyPanel = Blank("GunBuyPanel", st);
			store.CoinBuyPanel = Blank("CoinBuyPanel", st);
			store.GunsModelParent = Blank("GunsModelParent", st);
			store.ButtonBuyGun = Blank("BuyGun", st);
			Blank("Coins", store.ButtonBuyGun.transform);
			Blank("Cash", store.ButtonBuyGun.transform);
			store.ButtonquipGun = Blank("EquipGun", st);
			store.EquippedTag = Blank("Equipped", st);
			store.flareobject = Hidden("Flare", st);
			store.SniperGunSection = Blank("SniperGunSection", st).transform;
			store.PlayButton = Blank("PlayButton", st).transform;
			store.gunBuySound = Sound("GunBuySound", st);
			TextMesh[] stats = Array.ConvertAll(new[] { "Damage", "Damage1", "Stability", "Stability1", "Zoom", "Zoom1", "ClipSize", "ClipSize1" }, n =>
			{
				TextMesh t = Text(n, st);
				t.gameObject.AddComponent<ScaleAnimation>().enabled = false;
				return t;
			});
			store.DamageText = stats[0]; store.DamageText1 = stats[1]; store.StabilityText = stats[2]; store.StabilityText1 = stats[3];
			store.ZoomText = stats[4]; store.ZoomText1 = stats[5]; store.ClipSize = stats[6]; store.ClipSize1 = stats[7];
			store.DownSprites = MenuBlanks("Category", 3, st);
			store.DownSpritesUpgrade = MenuBlanks("Upgrade", 4, st);
			store.DownSpritesRifle = MenuBlanks("Rifle", 9, st);
			store.DownSpritesSniper = MenuBlanks("Sniper", 10, st);
			store.DownSpritesSpecial = MenuBlanks("Special", 8, st);
			store.RifleBottomBar = MenuTween("RifleBottomBar", st, 1);
			store.MachineBottomBar = MenuTween("MachineBottomBar", st, 1);
			store.SpecialBottomBar = MenuTween("SpecialBottomBar", st, 1);
			store.MainScreenBottomBar = MenuTween("MainScreenBottomBar", st, 0);
			store.MainScreenTitle = MenuTween("MainScreenTitle", st, 0);
			store.MainScreenOffersButton = MenuTween("MainScreenOffersButton", st, 0);
			store.CategoryScreenUpgrdaesection = MenuTween("UpgradeSection", st, 1);
			store.UpgradeConfirmation = MenuTween("UpgradeConfirmation", st, 1);
			store.UgrdaeSpeedUp = MenuTween("UpgradeSpeedUp", st, 1);
			store.tutorialFlow2 = MenuTween("TutorialFlow2", st, 1);
			store.tutorialFlow3 = MenuTween("TutorialFlow3", st, 1);
			Blank("Message1", store.tutorialFlow3.transform);
			Hidden("Message2", store.tutorialFlow3.transform);
			store.tutorialFlow4 = MenuTween("TutorialFlow4", st, 1);
			store.GunsModel = MenuTween("GunsModel", st, 0);
			store.Guns = MenuBlanks("Gun", 27, store.GunsModel.transform);
			store.GunLevelPrice = Array.ConvertAll(store.Guns, UpgradeCosts);
			store.GunNames = Array.ConvertAll(MenuBlanks("GunName", 27, st), g => g.AddComponent<TextMesh>());
			store.GunSelectedNames = Array.ConvertAll(MenuBlanks("GunSelectedName", 27, st), g => g.AddComponent<TextMesh>());

			AnimateTweenUsingPositionArray popup = MenuTween("RewardPopup", null, 1);
			RewardPopupHandler reward = popup.gameObject.AddComponent<RewardPopupHandler>();
			Transform pt = popup.transform;
			MenuSet(reward, "CashGoldGun", MenuReward("CashGoldGun", pt, "Gold", "Cash"));
			MenuSet(reward, "CashGold", MenuReward("CashGold", pt, "Gold", "Cash"));
			MenuSet(reward, "Cash", MenuReward("Cash", pt, "Cash"));
			MenuSet(reward, "RP", MenuReward("RP", pt, "RP"));
			MenuSet(reward, "Title", Text("Title", pt));
			MenuSet(reward, "Message", Text("Message", pt));
			AddMenuTutorial(menu.ViewScreens[0].transform, store.PlayButton);
		});
	}

	static AnimateTweenUsingPositionArray MenuTween(string name, Transform parent, int at)
	{
		AnimateTweenUsingPositionArray t = Add<AnimateTweenUsingPositionArray>(name, parent);
		t.positions = new[] { Vector3.zero, new Vector3(0f, 10f, 0f) };
		t.transform.localPosition = t.positions[at];
		return t;
	}

	static GameObject[] MenuBlanks(string name, int count, Transform parent)
	{
		GameObject[] l = new GameObject[count];
		for (int i = 0; i < count; i++)
			l[i] = Blank(name + (i + 1), parent);
		return l;
	}

	static Transform MenuReward(string name, Transform parent, params string[] texts)
	{
		Transform t = Blank(name, parent).transform;
		foreach (string n in texts)
			Text(n, t);
		return t;
	}

	static void MenuSet(object o, string field, object value)
	{
		o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
	}
}
