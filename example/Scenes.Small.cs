using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterSmall()
	{
		// the small behaviours, each on the object the Inspector would put it on
		EngineHost.RegisterScene("Behaviours", () => {
			GameObject cam = Blank("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.AddComponent<MouseLook>();
			Add<ScreenshotScript>("Screenshot");
			Add<RotationAnimScript>("Spinning Reward");
			Add<UIRotate>("Loading Ring");
			Add<FixedRotation>("Rotor Label", Add<RotorRotation>("Heli Rotor").transform);
			PlacedAt("Cube", new Vector3(0, 0, 10)).tag = "Cube";
			PlacedAt("Plane", new Vector3(0, 0, 7)).AddComponent<PlaneAroundScript>();
			PoliceLights police = Add<PoliceLights>("Police Car");
			police.redLight = Add<Light>("Red Light", police.transform);
			police.blueLight = Add<Light>("Blue Light", police.transform);
			Blank("Glow").AddComponent<tk2dSprite>().gameObject.AddComponent<GlowScript>();
			StickyBulletLight sticky = Blank("Sticky Bullet").AddComponent<Light>().gameObject.AddComponent<StickyBulletLight>();
			sticky.explosion_Prefab = EngineHost.Prefab(Blank("Explosion"));
			sticky.LightSound = sticky.ExplosionSound = new AudioClip();
			GameObject enemy = PlacedAt("Enemy", new Vector3(0, 0, 20));
			enemy.AddComponent<bloodSpillScript>().bloodSpill = Add<tk2dSprite>("Blood Spill", enemy.transform).gameObject;
			HealthScript health = enemy.AddComponent<HealthScript>();
			health.positionOffset = new Vector2(-14, -40);
			health.bgTexture = NamedTexture("HealthBg");
			health.barTexture = NamedTexture("HealthBar");
			EnemyIndicator indicator = enemy.AddComponent<EnemyIndicator>();
			indicator.Indicator = NamedTexture("Arrow");
			indicator.IndicatorDimension = new Vector2(32, 32);
			Add<DummyHead>("Head", enemy.transform);
			GunAnimScript guns = Add<GunAnimScript>("Gun4");
			guns.Gun1Parent = Blank("Gun1", guns.transform);
			guns.Gun2Parent = Blank("Gun2", guns.transform);
			guns.Gun2Parent.transform.localPosition = new Vector3(0, 0, 1.9f);
			SpecialGunAnimScript special = Blank("Minigun").AddComponent<Animation>().gameObject.AddComponent<SpecialGunAnimScript>();
			special.anim = special.GetComponent<Animation>();
			special.fire_clip_name = "Fire";
			special.stop_clip_name = "None";
			special.reload_clip_name = "Reload";
			EpisodeButtonScript episode = Blank("Episode2").AddComponent<BoxCollider>().gameObject.AddComponent<EpisodeButtonScript>();
			episode.text = Add<TextMesh>("Episode2Text", episode.transform);
			episode.lockSprite = Blank("Episode2Lock", episode.transform);
			episode.lockSprite.SetActive(false);
			CheckPointGuns checkpoint = Add<CheckPointGuns>("CheckPoint Guns");
			checkpoint.Gun1 = Blank("Gun1", checkpoint.transform);
			checkpoint.Gun2 = Blank("Gun2", checkpoint.transform);
			checkpoint.Gun3 = Blank("Gun3", checkpoint.transform);
			checkpoint.Gun4 = Blank("Gun4", checkpoint.transform);
			checkpoint.Gun5 = Blank("Gun5", checkpoint.transform);
			LevelPositionData positions = Add<LevelPositionData>("Level Positions");
			positions.SoldierSpawnPointParent = Blank("Soldier Spawn Points", positions.transform);
			positions.TankSpawnPointParent = Blank("Tank Spawn Points", positions.transform);
			positions.CopterSpawnPointParent = Blank("Copter Spawn Points", positions.transform);
			Add<LevelDataManager>("Level Data Manager");
			Add<HeliTarget>("Heli Target").stayTime = 5;
			Add<HidePoint>("Hide Point").animType = HidePoint.Type.CROUCHAIM;
			Add<ParachutModel>("Parachute", Blank("Parachute Enemy").transform);
			MoveCar car = PlacedAt("Car", new Vector3(0, 0, 30)).AddComponent<UnityEngine.NavMeshAgent>().gameObject.AddComponent<MoveCar>();
			car.GetComponent<UnityEngine.NavMeshAgent>().speed = 10;
			car.Path = Blank("Car Path").transform;
			PlacedAt("Point1", new Vector3(20, 0, 30), car.Path).AddComponent<MovePoint>();
			PlacedAt("Point2", new Vector3(20, 0, 60), car.Path).AddComponent<MovePoint>();
		});
	}

	// the menu tutorial (Sniper3DMenuTutorialManager): hints over the menu, pulsing the level button and the start button
	static void AddMenuTutorial(Transform levelsScreen, Transform startButton)
	{
		Sniper3DMenuTutorialManager tut = Add<Sniper3DMenuTutorialManager>("MenuTutorial");
		Transform t = tut.transform;
		tut.PlayButton = Hint("PlayHint", t, "Tap the first mission to play it.");
		tut.LevelStart = Hint("LevelStartHint", t, "Tap START to begin the mission.");
		tut.GunShop = Hint("GunShopHint", t, "Visit the gun shop for better guns.");
		tut.WeaponSwipe = Hint("WeaponSwipeHint", t, "Swipe to see the other guns.");
		Sniper3DHandAnimation swipe = Add<Sniper3DHandAnimation>("Hand", tut.WeaponSwipe);
		swipe.IsHorizontal = true;
		swipe.HorizontalUnits = -100f;
		tut.WeaponBuy = Hint("WeaponBuyHint", t, "Tap BUY to buy this gun.");
		tut.WeaponSelect = Hint("WeaponSelectHint", t, "Tap EQUIP to take it on missions.");
		tut.LevelButton = Blank("Level1Button", levelsScreen).transform;
		tut.StartButton = startButton;
	}

	// the gameplay tutorial (Sniper3DGameplayTutorialManager) on the HUD: HUD controls it reveals step by step, hints typing their text, and the slow-motion tutorial enemy
	static void AddGameplayTutorial(HudScript hud)
	{
		Sniper3DGameplayTutorialManager tut = Add<Sniper3DGameplayTutorialManager>("GameplayTutorial", hud.transform);
		Transform t = tut.transform, items = hud.hudItems.transform;
		tut.BeginButton = Hint("BeginHint", t, "Read your mission, then tap BEGIN.");
		tut.BeginHighlight = Blank("BeginHighlight", tut.BeginButton).transform;
		tut.ZoomButton = Blank("ZoomButton", items).transform;
		tut.ToggleZoomHighlight = Blank("ZoomHighlight", items).transform;
		tut.zoomInOutBar = Blank("ZoomInOutBar", items).transform;
		tut.FireButton = Blank("FireButton", items).transform;
		tut.FireHighlight = Blank("FireHighlight", items).transform;
		tut.bulletCapacityText = Add<TextMesh>("BulletCapacity", items).transform;
		tut.currentBulletsText = Add<TextMesh>("CurrentBullets", items).transform;
		tut.StickyButton = hud.stickyButton.transform;
		tut.StickyHighlight = Blank("StickyHighlight", items).transform;
		Add<AnimateTweenUsingPositionArray>("Arrow", tut.StickyHighlight).positions = new[] { new Vector3(0f, 40f, 0f) };
		tut.ZoomScope = Blank("ZoomScopeButton", items).transform;
		tut.szs = tut.ZoomScope.gameObject.AddComponent<ScopeZoomScript>();
		tut.ZoomScopeHighlight = Blank("ZoomScopeHighlight", items).transform;
		tut.pauseButton = Blank("PauseButton", items).transform;
		tut.BreatherHighlight = Blank("BreatherHighlight", hud.BreatherBar).transform;
		tut.Drag = Hint("DragHint", t, "Drag anywhere on the screen to aim.");
		Sniper3DHandAnimation swipe = Add<Sniper3DHandAnimation>("Hand", tut.Drag);
		swipe.IsHorizontal = true;
		swipe.HorizontalUnits = 100f;
		swipe.AnimationTime = 0.5f;
		tut.SlowMO = Hint("SlowMoHint", t, "Hold your breath to slow down time.");
		tut.Elimination = Hint("EliminationHint", t, "Good job! Now eliminate the rest.");
		tut.EnemyEscaped = Hint("EnemyEscapedHint", t, "The target escaped.");
		tut.ForceSlowMO = Hint("ForceSlowMoHint", t, "Tap the breath button now!");
		tut.SlowMoBlockers = Blank("SlowMoBlockers", t);
		tut.SlowMoBlockers.SetActive(false);
		TrainTargetMovement enemy = BoxAt<TrainTargetMovement>("SlowMoTutorialEnemy", null, new Vector3(7f, 0.75f, 40f), new Vector3(0.6f, 1.5f, 0.3f));
		enemy.IsMoving = true;
		enemy.Speed = 1f;
		enemy.Left = PlacedAt("Left", new Vector3(6f, 0.75f, 40f)).transform;
		enemy.Right = PlacedAt("Right", new Vector3(8f, 0.75f, 40f)).transform;
		GameObject head = BoxAt<DummyHead>("Head", enemy.transform, new Vector3(7f, 1.7f, 40f), new Vector3(0.4f, 0.4f, 0.4f)).gameObject;
		head.tag = "DummyHead";
		tut.SlowMOTutorialEnemy = enemy.gameObject;
		Sniper3DHandAnimation point = Add<Sniper3DHandAnimation>("Hand", tut.ForceSlowMO);
		point.IsCustom = true;
		point.cam = hud.player.GetComponentInChildren<Camera>();
		point.DirectedTo = head.transform;
		point.Hand = Add<GUITexture>("HandTexture", point.transform);
	}

	static Transform Hint(string name, Transform parent, string text)
	{
		Sniper3DTutorialDialog dialog = Add<Sniper3DTutorialDialog>(name, parent);
		dialog.DescriptionText = text;
		dialog.CharacterPerLine = 24;
		dialog.DescriptionTextMesh = Add<TextMesh>(name + "Text", dialog.transform);
		dialog.gameObject.SetActive(false);
		return dialog.transform;
	}

	static T BoxAt<T>(string name, Transform parent, Vector3 position, Vector3 size) where T : Component
	{
		GameObject go = PlacedAt(name, position, parent);
		go.AddComponent<BoxCollider>().size = size;
		return go.AddComponent<T>();
	}

	static Texture2D NamedTexture(string name)
	{
		Texture2D t = new Texture2D(1, 1);
		t.name = name;
		return t;
	}
}
