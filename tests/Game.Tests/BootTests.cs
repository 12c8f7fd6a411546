using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// J1 boot, J3 sign-in and register, J22 platform services: all from the Splash scene.
public class BootTests : GameTest
{
	// runs frames, returning each scene entered
	static List<string> Loads(float seconds)
	{
		List<string> l = new List<string>();
		for (int n = (int)(seconds / 0.02f); n > 0; n--)
		{
			string was = Application.loadedLevelName;
			EngineHost.Step();
			if (Application.loadedLevelName != was)
				l.Add(Application.loadedLevelName);
		}
		return l;
	}

	// boots up to ServerLogin and keeps its objects past its first frame (offline it logs in and leaves at once)
	static LoginSceneController Login()
	{
		EngineHost.LoadScene("Splash");
		while (Application.loadedLevelName != "ServerLogin")
			EngineHost.Step();
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
			if (go.transform.parent == null)
				Object.DontDestroyOnLoad(go);
		return Object.FindObjectOfType<LoginSceneController>();
	}

	static void Tap(string press)
	{
		EngineHost.Step(0.02f, () => Scenes.Press(press));
	}

	static bool Shown(AnimateTweenUsingPositionArray screen)
	{
		return screen.transform.localPosition == screen.positions[1];
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 5)]
	public void BootLogsInLoadsWeaponsAndReachesMenu(int gun5Unlocked, int selectedAfter)
	{
		PlayerPrefs.SetInt("ServerCash", 700);
		PlayerPrefs.SetInt("SelectedGun", 5);
		PlayerPrefs.SetInt("GunUnLocked5", gun5Unlocked);
		EngineHost.LoadScene("Splash");
		Assert.Equal(new[] { "LoadingScene", "ServerLogin", "EnvironmentLoader1", "Menu" }, Loads(1f));
		Assert.Equal(27, STATCONSTANTS.gunNames.Length);
		Assert.Equal("Shotgun Arms", STATCONSTANTS.gunNames[26]);
		Assert.Equal(750, STATCONSTANTS.gunCashGoldPrice[2]);
		Assert.Equal("Sharp Shooter", Constants.discountedWeaponInfo.name);
		Assert.Equal(700, Constants.getPlayerCash());
		Assert.Equal(selectedAfter, PreferenceManager.getSelectedGun());

		EngineHost.LoadScene("WaitScene");
		Assert.Empty(Loads(0.9f));
		Assert.Equal(new[] { "EnvironmentLoader1", "Menu" }, Loads(0.2f));
	}

	[Fact]
	public void ADeviceWithoutAnIdStillLogsIn()
	{
		ServerConstants.IMEI_VALUE = null;
		EngineHost.LoadScene("Splash");
		Assert.Equal(new[] { "LoadingScene", "ServerLogin", "EnvironmentLoader1", "Menu" }, Loads(1f));
	}

	[Fact]
	public void FailedSignInShowsTheLoginScreen()
	{
		LoginSceneController c = Login();
		Tap("UserLoginPressed");
		EngineHost.Run(0.6f);
		Assert.True(Shown(c.loginScreen));
		Assert.False(Shown(c.loadingScreen) || Shown(c.registerScreen));
		Assert.DoesNotContain(GUI.Drawn, d => d.StartsWith("TextField"));
	}

	[Fact]
	public void SignInOpensRegisterWithTheNameAndRegisterChecksIt()
	{
		PlayGamesPlatform.SignInForTest("Bad!Name", "g1");
		LoginSceneController c = Login();
		Tap("UserLoginPressed");
		EngineHost.Run(0.6f);
		Tap("RegisterFinalize");
		EngineHost.Run(0.6f);
		Assert.True(Shown(c.registerScreen));
		Assert.True(c.registerationError.gameObject.activeSelf);
		Assert.Equal("Gang Name is invalid.", c.registerationError.text);

		PlayGamesPlatform.SignInForTest("Sniper Joe", "g1");
		GUI.Drawn.Clear();
		Tap("UserLoginPressed");
		EngineHost.Run(0.6f);
		Assert.True(Shown(c.registerScreen));
		Assert.Contains("TextField Sniper Joe (200,192,400,48)", GUI.Drawn);
		STATCONSTANTS.gunNames = null;
		Tap("RegisterFinalize");
		Assert.False(c.registerationError.gameObject.activeSelf);
		Assert.Equal(27, STATCONSTANTS.gunNames.Length);
		Assert.Equal("EnvironmentLoader1", Application.loadedLevelName);
		Assert.Equal(new[] { "Menu" }, Loads(0.1f));
	}

	[Fact]
	public void UpdateOpensTheMarketAndRetryReloadsOnlyTheWeapons()
	{
		Login();
		Tap("GameUpdatePressed");
		Assert.Equal(new[] { "market://details?id=com.minolin.socialforce.training.game" }, EngineHost.OpenedUrls);
		EngineHost.Run(0.1f);
		GAManager.Instance.events.Clear();
		STATCONSTANTS.gunNames = null;
		Tap("GameConnectionRetryPressed");
		Assert.EndsWith(":LoadingEnd", Assert.Single(GAManager.Instance.events));
		Assert.Equal(27, STATCONSTANTS.gunNames.Length);
		Assert.Equal("EnvironmentLoader1", Application.loadedLevelName);
	}

	[Fact]
	public void TypedTextGoesToTheFieldBeingEdited()
	{
		LoginSceneController c = Login();
		Tap("EnterEmailKeyboard");
		Tap("TextEntered=joe@mail.com");
		Tap("TextEntered=stray");
		Tap("EntreGangNameRegister");
		Tap("TextEntered=Joe Gang");
		Assert.Equal("joe@mail.com", c.loginEmail.text);
		Assert.Equal("Joe Gang", c.registerGangName.text);
		Assert.Equal("", c.registerEmail.text);
	}

	[Fact]
	public void SplashActivatesPlayGamesAnalyticsAndAdsButNoTapjoyOffAndroid()
	{
		EngineHost.LoadScene("Splash");
		EngineHost.Run(1f);
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Assert.Equal("SplashStart", GAManager.Instance.events[0]);
		Assert.Contains("SplashStart:LoadingStart:CallSent:LoadingEnd", GAManager.Instance.events);
		Assert.Contains("AdManager: ShowPHContent game_launch", EngineHost.Log);
		Assert.Contains("MoPub: reportApplicationOpen", EngineHost.Log);
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Tapjoy"));
	}

	// the notification asked for when they are on: RulesTests.J17_EnergyHealthTimerRefillPersistAndRestore
	[Fact]
	public void QuitAsksForNoEnergyNotificationWhenTheyAreOff()
	{
		PlayerPrefs.SetInt("NotificationStatus", 0);
		EngineHost.LoadScene("Splash");
		EngineHost.Run(1f);
		FuelPushServiceHandler fuel = GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>();
		EngineHost.Quit();
		Assert.True(PlayerPrefs.HasKey("GameCloseTime"));
		Assert.Empty(fuel.requests);
	}
}
