using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterGameplay()
	{
		// level 1: the HUD, the player's camera, SAD enemies spawned on Begin, a civilian one aim step (LeftArrow) to the left
		EngineHost.RegisterScene("Gameplay", () => {
			PlayerScript player = GameplayPlayer();
			HudScript hud = GameplayHud(player, "Eliminate the hostiles coming at you. Do not shoot the civilian.", 7);
			EnemySpawnManager spawner = hud.spawnManager;
			spawner.enemyPrefabs = new GameObject[] { SadEnemy<EnemySoldierScript>("Soldier"), SadEnemy<EnemyCommandoScript>("Commando") };
			spawner.spawnPoints = new Transform[] { Blank("SpawnPoint").transform };
			spawner.spawnPoints[0].position = new Vector3(0f, 0f, 80f);
			spawner.spawnPoints[0].rotation = Quaternion.Euler(0f, 180f, 0f);
			EnemyScript civilian = ManSized<EnemyScript>("Civilian", null, AimAt(-2f, 30f));
			civilian.isCivilian = true;
			civilian.MAX_HEALTH = 10f;
			civilian.deathSound = HudSound("DeathSound", civilian.transform);
			Add<Animator>("Model", civilian.transform);
			AddGameplayTutorial(hud);
		});
		// pop-up targets in the middle, a moving target one aim step left, a civilian target one step right, a drone two steps right
		EngineHost.RegisterScene("Training", () => {
			HudScript hud = GameplayHud(GameplayPlayer(), "Shoot the pop-up and the moving targets. Do not shoot the civilian.", 2);
			PopUpEnemiesRandomly popUps = Add<PopUpEnemiesRandomly>("PopUps");
			popUps.transform.position = new Vector3(0f, 0f, 20f);
			popUps.ActivateNextAfterTimeUpperRange = 2f;
			popUps.enemies = new GameObject[] { PopUpTarget("PopUp1", popUps.transform, Vector3.zero).gameObject, PopUpTarget("PopUp2", popUps.transform, Vector3.zero).gameObject };
			PopUpTargetBehaviour civilian = PopUpTarget("CivilianTarget", null, AimAt(2f, 20f));
			civilian.isCivilian = true;
			civilian.MovementType = PopUpTargetBehaviour.Movement.Static;
			TrainTargetMovement mover = ManSized<TrainTargetMovement>("MovingTarget", null, AimAt(-2f, 40f) + new Vector3(-0.2f, 0f, 0f));
			mover.IsMoving = true;
			mover.Speed = 1f;
			mover.Left = Blank("Left").transform;
			mover.Left.position = mover.transform.position + new Vector3(-0.8f, 0f, 0f);
			mover.Right = Blank("Right").transform;
			mover.Right.position = mover.transform.position + new Vector3(0.8f, 0f, 0f);
			ManSized<DroneDestroyBehaviour>("Drone", null, AimAt(4f, 30f) + new Vector3(0f, 0.5f, 0f));
			hud.KilledEnemiesText.text = "0";
		});
		// ring target swinging across the aim line (PID), scored up to the target score
		EngineHost.RegisterScene("TrainingScales", () => {
			GameplayHud(GameplayPlayer(), "Score 20 points on the swinging target.", 1);
			Sniper3DEnemyHandler handler = UnityEngine.Object.FindObjectOfType<Sniper3DEnemyHandler>();
			handler.isScoreLevel = handler.ShowScore = true;
			handler.TargetScore = 20;
			handler.AddScoreMesh = HudText("AddScore", handler.transform);
			handler.AddScoreMesh.gameObject.SetActive(false);
			handler.CurrentScoreMesh = HudText("CurrentScore", handler.transform, "0");
			TrainingWithScales rings = ManSized<TrainingWithScales>("RingTarget", null, new Vector3(3f, 0f, 30f));
			rings.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
			rings.GetComponent<BoxCollider>().size = new Vector3(0.1f, 2f, 2f);
			rings.mid = Blank("Mid", rings.transform).transform;
			rings.mid.localPosition = new Vector3(0f, 1.6f, 0f);
			rings.outerBound = Blank("OuterBound", rings.transform).transform;
			rings.outerBound.localPosition = new Vector3(0f, 2.6f, 0f);
			rings.maxScale = 10;
			rings.MinScale = 5;
			HangingDummyTargetMovement swing = rings.gameObject.AddComponent<HangingDummyTargetMovement>();
			swing.Kp = 1f;
			swing.Left = Blank("Left").transform;
			swing.Left.position = new Vector3(-4f, 0f, 30f);
			swing.Right = Blank("Right").transform;
			swing.Right.position = new Vector3(4f, 0f, 30f);
			Rigidbody body = rings.gameObject.AddComponent<Rigidbody>();
			body.useGravity = false;
		});
	}

	static Vector3 AimAt(float yaw, float distance)
	{
		return Quaternion.Euler(0f, yaw, 0f) * new Vector3(0f, 0f, distance);
	}

	static TextMesh HudText(string name, Transform parent, string text = "")
	{
		TextMesh mesh = Add<TextMesh>(name, parent);
		mesh.text = text;
		return mesh;
	}

	static GameObject HudOff(string name, Transform parent)
	{
		GameObject go = Blank(name, parent);
		go.SetActive(false);
		return go;
	}

	static AudioSource HudSound(string name, Transform parent)
	{
		AudioSource source = Add<AudioSource>(name, parent);
		source.clip = new AudioClip();
		return source;
	}

	static GameObject GameplayBox(string name, Transform parent, Vector3 size, Vector3 center)
	{
		BoxCollider box = Add<BoxCollider>(name, parent);
		box.size = size;
		box.center = center;
		return box.gameObject;
	}

	static T ManSized<T>(string name, Transform parent, Vector3 position) where T : Component
	{
		GameObject go = GameplayBox(name, parent, new Vector3(1f, 2f, 0.4f), new Vector3(0f, 1f, 0f));
		go.transform.position = position;
		return go.AddComponent<T>();
	}

	static GameObject SadEnemy<T>(string name) where T : EnemyScript
	{
		T enemy = ManSized<T>(name, null, Vector3.zero);
		enemy.deathSound = HudSound("DeathSound", enemy.transform);
		enemy.MuzzleFlash = HudOff("MuzzleFlash", enemy.transform);
		Animator model = Add<Animator>("Model", enemy.transform);
		EnemyCommandoScript commando = enemy as EnemyCommandoScript;
		if (commando != null)
		{
			commando.gunObject = Blank("Gun", enemy.transform);
			commando.gameObject.AddComponent<NavMeshAgent>();
			commando.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			commando.animScript = commando.gameObject.AddComponent<ModelAnimatorScript>();
			typeof(ModelAnimatorScript).GetField("animator", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(commando.animScript, model);
		}
		return EngineHost.Prefab(enemy.gameObject);
	}

	static PopUpTargetBehaviour PopUpTarget(string name, Transform parent, Vector3 position)
	{
		PopUpTargetBehaviour popUp = Add<PopUpTargetBehaviour>(name, parent);
		popUp.transform.localPosition = position;
		popUp.target = GameplayBox("Board", popUp.transform, new Vector3(1f, 2f, 0.1f), new Vector3(0f, 1f, 0f)).transform;
		popUp.target.localPosition = Vector3.zero;
		GameObject head = GameplayBox("Head", popUp.target, new Vector3(0.5f, 0.5f, 0.3f), new Vector3(0f, 1.7f, 0f));
		head.transform.localPosition = Vector3.zero;
		head.tag = "DummyHead";
		popUp.target.localEulerAngles = new Vector3(-90f, 0f, 0f);
		popUp.target.gameObject.AddComponent<Rigidbody>().useGravity = false;
		popUp.RandomlyEnabled = parent != null;
		popUp._downTime = 1f;
		popUp._upTime = 4f;
		popUp._transitionTime = 0.2f;
		return popUp;
	}

	static PlayerScript GameplayPlayer()
	{
		PlayerScript player = Add<PlayerScript>("Player");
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

	static HudScript GameplayHud(PlayerScript player, string objective, int totalEnemies)
	{
		HudScript hud = Add<HudScript>("HUD");
		Transform t = hud.transform;
		hud.tag = "Hud";
		hud.player = player;
		hud.hudCamera = Add<tk2dCamera>("HudCamera", t);
		hud.hudCamera.gameObject.AddComponent<Camera>().cullingMask = 0;
		hud.airstrike = Add<AirStrikeScript>("AirStrike");
		hud.airstrike.transform.position = new Vector3(0f, 0f, 50f);
		hud.airstrike.radius = 40f;
		hud.mine = Add<PowerMineScript>("Mines");
		hud.mine.mines = new GameObject[] { HudOff("Mine1", hud.mine.transform), HudOff("Mine2", hud.mine.transform) };
		hud.distaceShot = HudOff("DistanceShot", t);
		hud.headShot = HudOff("HeadShot", t);
		hud.PerfectShot = HudOff("PerfectShot", t);
		hud.CivilianWarning = HudOff("CivilianWarning", t);
		hud.wingShot = HudOff("WingShot", t);
		hud.MissionDetailsDialog = Blank("MissionDetails", Blank("MissionPanel", t).transform).transform;
		Transform m = hud.MissionDetailsDialog;
		hud.missionTitle = HudText("MissionTitle", m, "TRAINING DAY");
		hud.Objective = HudText("Objective", m, objective);
		hud.Target = HudText("Target", m);
		hud.Intel = HudText("Intel", m);
		hud.WinMsg = HudText("WinMsg", m);
		hud.FailMsg = HudText("FailMsg", m);
		GameObject items = hud.hudItems = Blank("HudItems", t);
		Transform i = items.transform;
		hud.txtCash = HudText("Cash", i);
		hud.txtCoin = HudText("Coins", i);
		hud.txtLvl = HudText("Level", i);
		hud.txtEnemyCount = HudText("EnemyCount", i, "0/" + totalEnemies);
		hud.txtEscapeCount = HudText("EscapeCount", i);
		hud.HealthBar = Blank("HealthBar", i);
		hud.PowerBar = Blank("PowerBar", i);
		hud.hBarSprite = Add<tk2dSprite>("HealthBarSprite", i);
		hud.enemiesKilledBar = Blank("EnemiesKilledBar", i);
		hud.enemiesKilledBar.transform.localScale = new Vector3(0f, 1f, 1f);
		hud.stickyButton = Add<tk2dSprite>("StickyButton", i).gameObject;
		hud.BreatherBar = Blank("BreatherBar", i).transform;
		hud.TotalEnemiesHeading = HudText("TotalEnemiesHeading", i, "TARGETS");
		hud.TotalEnemiesText = HudText("TotalEnemies", i, totalEnemies.ToString());
		hud.KilledEnemiesText = HudText("KilledEnemies", i, "0");
		hud.LivesHeading = HudText("LivesHeading", i, "LIVES");
		hud.Lives = HudText("Lives", i);
		hud.aim = Blank("Aim", t);
		hud.zoomScope = HudOff("ZoomScope", t);
		hud.TutorialPanel = HudOff("TutorialPanel", t);
		hud.pausePanel = HudOff("PausePanel", t);
		hud.SoundText = HudText("SoundText", hud.pausePanel.transform);
		hud.store = HudStore(t);
		hud.levelFailComplete = HudOff("LevelFailComplete", t);
		hud.failReasonText = HudText("FailReason", hud.levelFailComplete.transform);
		hud.successText = HudText("Success", hud.levelFailComplete.transform);
		hud.plusBtnSound = HudSound("PlusSound", t);
		hud.airstrikeLaunchSound = HudSound("AirstrikeSound", t);
		hud.minePlotSound = HudSound("MineSound", t);
		hud.typeSound = new AudioClip { length = 0.05f };
		player.hitSprite = Add<tk2dSprite>("HitSprite", t);
		player.hitSprite.gameObject.SetActive(false);
		hud.spawnManager = Add<EnemySpawnManager>("SpawnManager");
		hud.spawnManager.enemyPrefabs = new GameObject[0];
		Add<Sniper3DEnemyHandler>("EnemyHandler").totalEnemies = totalEnemies;
		if (!UnityEngine.Object.FindObjectOfType<GAManager>())
			Add<GAManager>("GAManager");
		SoundManager sounds = Add<SoundManager>("SoundManager");
		sounds.sounds = new AudioSource[] { HudSound("MenuBG", sounds.transform), HudSound("Panic", sounds.transform), HudSound("SillyLaugh", sounds.transform), HudSound("Walk", sounds.transform) };
		return hud;
	}

	static NewStoreScript HudStore(Transform parent)
	{
		NewStoreScript store = Add<NewStoreScript>("Store", parent);
		Transform st = store.transform;
		store.gameObject.SetActive(false);
		foreach (string field in new[] { "txtPlayerCash", "txtPlayerCoins", "DamageText", "DamageText1", "StabilityText", "StabilityText1", "ZoomText", "ZoomText1",
			"ClipSize", "ClipSize1", "txtGunUpgradeCostCoins", "txtGunUpgradeCostCash", "UpGradeConfirmationText" })
			typeof(NewStoreScript).GetField(field).SetValue(store, HudText(field, st));
		store.Guns = new GameObject[0];
		store.GunNames = store.GunSelectedNames = new TextMesh[0];
		store.DownSpritesUpgrade = new GameObject[] { Blank("Upgrade1", st), Blank("Upgrade2", st), Blank("Upgrade3", st), Blank("Upgrade4", st) };
		store.GunLevelPrice = Array.ConvertAll(new int[27], n => {
			UpgradePrices prices = st.gameObject.AddComponent<UpgradePrices>();
			prices.GunDamageCashCost = prices.GunStabilityCashCost = prices.GunZoomCashCost = prices.GunClipSizeCashCost = new[] { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100 };
			return prices;
		});
		Add<Sniper3DLevelManager>("CampaignLevels", st).isCampaign = true;
		return store;
	}
}
