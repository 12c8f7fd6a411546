// Scene builders: each gives the scripts the objects and values the Inspector would.
// Missing art is a blank placeholder object.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		RegisterBoot();
		RegisterMenu();
		RegisterGameplay();
		RegisterScripted();
		RegisterSmall();
	}

	// Splash starts by itself; any other scene is reached as in the game: from the Splash
	// (GameState, Play Games, energy and health kept alive) through the boot up to it, or up to the Menu
	// (its weapons) and then, for a level, through the LoadingScene, whose target goes back to the game's own
	public static void Start(string scene, Action step)
	{
		bool alone = scene == "Splash";
		bool boot = Array.IndexOf(new[] { "LoadingScene", "ServerLogin", "EnvironmentLoader1", "Menu" }, scene) >= 0;
		EngineHost.LoadScene(alone ? scene : "Splash");
		for (int n = 0; n < 1000 && !alone && Application.loadedLevelName != (boot ? scene : "Menu"); n++)
			step();
		if (alone || boot)
			return;
		string back = SwitchScreenScript.Target;
		SwitchScreenScript.Target = scene;
		Application.LoadLevel("LoadingScene");
		for (int n = 0; n < 1000 && Application.loadedLevelName != scene; n++)
			step();
		SwitchScreenScript.Target = back;
	}

	// a press as the game's tk2d buttons send it: a message to the scene's objects, or a key for a frame
	public static void Press(string press)
	{
		float seconds;
		KeyCode key;
		if (float.TryParse(press, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
			EngineHost.Run(seconds);
		else if (Enum.TryParse(press, out key))
			EngineHost.PressKey(key);
		else
		{
			string[] parts = press.Split(new char[] { '=' }, 2);
			foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			{
				if (parts.Length > 1)
					go.SendMessage(parts[0], parts[1], SendMessageOptions.DontRequireReceiver);
				else
					go.SendMessage(parts[0], SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// a blank placeholder object, optionally under a parent
	public static GameObject Blank(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Blank(name, parent).AddComponent<T>();
	}

	static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Blank(name, parent);
		go.SetActive(false);
		return go;
	}

	static GameObject PlacedAt(string name, Vector3 position, Transform parent = null)
	{
		GameObject go = Blank(name, parent);
		go.transform.position = position;
		return go;
	}

	static TextMesh Text(string name, Transform parent, string text = "")
	{
		TextMesh t = Add<TextMesh>(name, parent);
		t.text = text;
		return t;
	}

	static AudioSource Sound(string name, Transform parent)
	{
		AudioSource s = Add<AudioSource>(name, parent);
		s.clip = new AudioClip();
		return s;
	}

	// the player's body and camera, the gun animator under the game items the pause menu hides
	static PlayerScript StagePlayer(Transform parent = null)
	{
		PlayerScript player = Add<PlayerScript>("Player", parent);
		player.tag = "Player";
		player.GameItems = Blank("GameItems", player.transform);
		MouseLook look = Add<MouseLook>("Main Camera", player.transform);
		look.tag = "MainCamera";
		look.gameObject.AddComponent<Camera>();
		look.transform.localPosition = new Vector3(0f, 1.6f, 0f);
		look.Guns = Blank("Guns", player.GameItems.transform);
		look._SniperAnimator = look.Guns.AddComponent<Animator>();
		return player;
	}

	// the HUD with its camera, pause panel, zoom scope and the player's hit sprite, the enemy handler counting the level's enemies, analytics and the game's sounds
	static HudScript StageHud(PlayerScript player, int enemies)
	{
		HudScript hud = Add<HudScript>("HUD");
		hud.tag = "Hud";
		hud.player = player;
		hud.hudCamera = Add<tk2dCamera>("HudCamera", hud.transform);
		hud.hudCamera.gameObject.AddComponent<Camera>().cullingMask = 0;
		hud.pausePanel = Hidden("PausePanel", hud.transform);
		hud.zoomScope = Hidden("ZoomScope", hud.transform);
		hud.SoundText = Text("SoundText", hud.pausePanel.transform);
		player.hitSprite = Add<tk2dSprite>("HitSprite", hud.transform);
		player.hitSprite.gameObject.SetActive(false);
		Add<Sniper3DEnemyHandler>("EnemyHandler").totalEnemies = enemies;
		if (!UnityEngine.Object.FindObjectOfType<GAManager>())
			Add<GAManager>("GAManager");
		SoundManager sounds = Add<SoundManager>("SoundManager");
		sounds.sounds = Array.ConvertAll(new[] { "MenuBG", "Panic", "SillyLaugh", "Walk" }, n => Sound(n, sounds.transform));
		return hud;
	}

	// a gun's upgrade prices, the same for every stat and gun
	static UpgradePrices UpgradeCosts(GameObject gun)
	{
		UpgradePrices p = gun.AddComponent<UpgradePrices>();
		p.GunDamageCashCost = p.GunStabilityCashCost = p.GunZoomCashCost = p.GunClipSizeCashCost = new[] { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100 };
		return p;
	}
}
