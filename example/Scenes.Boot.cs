using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterBoot()
	{
		// Splash: GameState with the push-notification service under it, analytics, energy, health, Tapjoy
		EngineHost.RegisterScene("Splash", () => {
			GameObject state = Blank("GameState");
			state.AddComponent<GameState>();
			Add<FuelPushServiceHandler>("FuelServiceManager", state.transform).gameObject.tag = "FuelServiceManager";
			Add<GAManager>("GAManager");
			Add<EnergyManager>("EnergyManager");
			Add<HealthManager>("HealthManager");
			Add<CustomTapJoyScript>("Tapjoy");
		});
		EngineHost.RegisterScene("LoadingScene", () => Add<SwitchScreenScript>("SwitchScreen"));
		EngineHost.RegisterScene("EnvironmentLoader1", () => Add<SwitchScreenScript>("SwitchScreen"));
		EngineHost.RegisterScene("WaitScene", () => Add<WaitScene>("WaitScene"));
		// ServerLogin: the login controller and its five sliding screens (0 below, 1 shown, 2 above)
		EngineHost.RegisterScene("ServerLogin", () => {
			LoginSceneController c = Add<LoginSceneController>("LoginSceneController");
			Add<ServerCallHandler>("ServerCallHandler");
			if (!UnityEngine.Object.FindObjectOfType<GAManager>())
				Add<GAManager>("GAManager");
			c.loadingScreen = LoginScreen("LoadingScreen");
			c.loginScreen = LoginScreen("LoginScreen");
			c.registerScreen = LoginScreen("RegisterScreen");
			c.ForceUpdateScreen = LoginScreen("ForceUpdateScreen");
			c.NetworkErrorScreen = LoginScreen("NetworkErrorScreen");
			c.loading = LoginText("Loading", c.loadingScreen, true);
			c.loginEmail = LoginText("LoginEmail", c.loginScreen, true);
			c.loginPassword = LoginText("LoginPassword", c.loginScreen, true);
			c.loginErrorMessage = LoginText("LoginErrorMessage", c.loginScreen, false);
			c.registerEmail = LoginText("RegisterEmail", c.registerScreen, true);
			c.registerPassword = LoginText("RegisterPassword", c.registerScreen, true);
			c.registerGangName = LoginText("RegisterGangName", c.registerScreen, true);
			c.registerationError = LoginText("RegisterationError", c.registerScreen, false);
			c.gangNameInputTxtbox = new Rect(0.25f, 0.4f, 0.5f, 0.1f);
			c.fontSize = 0.04f;
		});
	}

	static AnimateTweenUsingPositionArray LoginScreen(string name)
	{
		AnimateTweenUsingPositionArray s = Add<AnimateTweenUsingPositionArray>(name);
		s.positions = new Vector3[] { new Vector3(0f, -10f, 0f), Vector3.zero, new Vector3(0f, 10f, 0f) };
		s.transform.localPosition = s.positions[0];
		return s;
	}

	static TextMesh LoginText(string name, Component screen, bool shown)
	{
		TextMesh t = Add<TextMesh>(name, screen.transform);
		t.gameObject.SetActive(shown);
		return t;
	}
}
