using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterGameplay()
	{
		// level 1: the HUD, the player's camera, SAD enemies spawned on Begin, a civilian one aim step (LeftArrow) to the left
		EngineHost.RegisterScene("Gameplay", () => {
			PlayerScript player = StagePlayer();
			HudScript hud = GameplayHud(player, "Eliminate the hostiles coming at you. Do not shoot the civilian.", 7);
			EnemySpawnManager spawner = hud.spawnManager;
			spawner.enemyPrefabs = new GameObject[] { SadEnemy<EnemySoldierScript>("Soldier"), SadEnemy<EnemyCommandoScript>("Commando") };
			spawner.spawnPoints = new Transform[] { Blank("SpawnPoint").transform };
			spawner.spawnPoints[0].position = new Vector3(0f, 0f, 80f);
			spawner.spawnPoints[0].rotation = Quaternion.Euler(0f, 180f, 0f);
			EnemyScript civilian = ManSized<EnemyScript>("Civilian", null, AimAt(-2f, 30f));
			civilian.isCivilian = true;
			civilian.MAX_HEALTH = 10f;
			civilian.deathSound = Sound("DeathSound", civilian.transform);
			Add<Animator>("Model", civilian.transform);
			AddGameplayTutorial(hud);
		});
		// pop-up targets in the middle, a moving target one aim step left, a civilian target one step right, a drone two steps right
		EngineHost.RegisterScene("Training", () => {
			HudScript hud = GameplayHud(StagePlayer(), "Shoot the pop-up and the moving targets. Do not shoot the civilian.", 2);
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
			GameplayHud(StagePlayer(), "Score 20 points on the swinging target.", 1);
			Sniper3DEnemyHandler handler = UnityEngine.Object.FindObjectOfType<Sniper3DEnemyHandler>();
			handler.isScoreLevel = handler.ShowScore = true;
			handler.TargetScore = 20;
			handler.AddScoreMesh = Text("AddScore", handler.transform);
			handler.AddScoreMesh.gameObject.SetActive(false);
			handler.CurrentScoreMesh = Text("CurrentScore", handler.transform, "0");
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
		enemy.deathSound = Sound("DeathSound", enemy.transform);
		enemy.MuzzleFlash = Hidden("MuzzleFlash", enemy.transform);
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

	static HudScript GameplayHud(PlayerScript player, string objective, int totalEnemies)
	{
		HudScript hud = StageHud(player, totalEnemies);
		Transform t = hud.transform;
		hud.airstrike = Add<AirStrikeScript>("AirStrike");
		hud.airstrike.transform.position = new Vector3(0f, 0f, 50f);
		hud.airstrike.radius = 40f;
		hud.mine = Add<PowerMineScript>("Mines");
		hud.mine.mines = new GameObject[] { Hidden("Mine1", hud.mine.transform), Hidden("Mine2", hud.mine.transform) };
		hud.distaceShot = Hidden("DistanceShot", t);
		hud.headShot = Hidden("HeadShot", t);
		hud.PerfectShot = Hidden("PerfectShot", t);
		hud.CivilianWarning = Hidden("CivilianWarning", t);
		hud.wingShot = Hidden("WingShot", t);
		hud.MissionDetailsDialog = Blank("MissionDetails", Blank("MissionPanel", t).transform).transform;
		Transform m = hud.MissionDetailsDialog;
		hud.missionTitle = Text("MissionTitle", m, "TRAINING DAY");
		hud.Objective = Text("Objective", m, objective);
		hud.Target = Text("Target", m);
		hud.Intel = Text("Intel", m);
		hud.WinMsg = Text("WinMsg", m);
		hud.FailMsg = Text("FailMsg", m);
		GameObject items = hud.hudItems = Blank("HudItems", t);
		Transform i = items.transform;
		hud.txtCash = Text("Cash", i);
		hud.txtCoin = Text("Coins", i);
		hud.txtLvl = Text("Level", i);
		hud.txtEnemyCount = Text("EnemyCount", i, "0/" + totalEnemies);
		hud.txtEscapeCount = Text("EscapeCount", i);
		hud.HealthBar = Blank("HealthBar", i);
		hud.PowerBar = Blank("PowerBar", i);
		hud.hBarSprite = Add<tk2dSprite>("HealthBarSprite", i);
		hud.enemiesKilledBar = Blank("EnemiesKilledBar", i);
		hud.enemiesKilledBar.transform.localScale = new Vector3(0f, 1f, 1f);
		hud.stickyButton = Add<tk2dSprite>("StickyButton", i).gameObject;
		hud.BreatherBar = Blank("BreatherBar", i).transform;
		hud.TotalEnemiesHeading = Text("TotalEnemiesHeading", i, "TARGETS");
		hud.TotalEnemiesText = Text("TotalEnemies", i, totalEnemies.ToString());
		hud.KilledEnemiesText = Text("KilledEnemies", i, "0");
		hud.LivesHeading = Text("LivesHeading", i, "LIVES");
		hud.Lives = Text("Lives", i);
		hud.aim = Blank("Aim", t);
		hud.TutorialPanel = Hidden("TutorialPanel", t);
		hud.store = HudStore(t);
		hud.levelFailComplete = Hidden("LevelFailComplete", t);
		hud.failReasonText = Text("FailReason", hud.levelFailComplete.transform);
		hud.successText = Text("Success", hud.levelFailComplete.transform);
		hud.plusBtnSound = Sound("PlusSound", t);
		hud.airstrikeLaunchSound = Sound("AirstrikeSound", t);
		hud.minePlotSound = Sound("MineSound", t);
		hud.typeSound = new AudioClip { length = 0.05f };
		hud.spawnManager = Add<EnemySpawnManager>("SpawnManager");
		hud.spawnManager.enemyPrefabs = new GameObject[0];
		return hud;
	}

	static NewStoreScript HudStore(Transform parent)
	{
		NewStoreScript store = Add<NewStoreScript>("Store", parent);
		Transform st = store.transform;
		store.gameObject.SetActive(false);
		foreach (string field in new[] { "txtPlayerCash", "txtPlayerCoins", "DamageText", "DamageText1", "StabilityText", "StabilityText1", "ZoomText", "ZoomText1",
			"ClipSize", "ClipSize1", "txtGunUpgradeCostCoins", "txtGunUpgradeCostCash", "UpGradeConfirmationText" })
			typeof(NewStoreScript).GetField(field).SetValue(store, Text(field, st));
		store.Guns = new GameObject[0];
		store.GunNames = store.GunSelectedNames = new TextMesh[0];
		store.DownSpritesUpgrade = new GameObject[] { Blank("Upgrade1", st), Blank("Upgrade2", st), Blank("Upgrade3", st), Blank("Upgrade4", st) };
		store.GunLevelPrice = Array.ConvertAll(new int[27], n => UpgradeCosts(st.gameObject));
		Add<Sniper3DLevelManager>("CampaignLevels", st).isCampaign = true;
		return store;
	}
}
