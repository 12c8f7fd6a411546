using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

public static partial class Scenes
{
	static void RegisterScripted()
	{
		// a returning player's prison yard: a walker who panics at a shot, gunmen (one at a hostage), a courier, a purse thief, a brute's melee kill, an escape helicopter
		EngineHost.RegisterScene("Prison", () => {
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
			ScStage(8, V(0f, -10f));
			PrisonerBehaviour walker = ScPrisoner("Walker", V(-20f, 0f), true, ScPoint(V(-20f, 0f), stay: 1f),
				ScPoint(V(-20f, 10f), Point.Transition.FEMALEWALK, Point.Anim.TALK, 2f), ScPoint(V(-20f, 20f), Point.Transition.CAUTIOUSWALK, Point.Anim.SIT, 2f));
			walker.PanicPoint = ScPoint(V(-20f, -5f), Point.Transition.MALERUN, Point.Anim.DUCKDUEFEAR, 100f);
			walker.loop = false;
			PrisonerBehaviour gunman = ScGunman("Gunman", V(10f, 20f), V(10f, 16f));
			gunman.shootDamage = 5f;
			gunman.Indicator = new Texture2D(1, 1) { name = "Indicator" };
			gunman.IndicatorDimension = new Vector2(32f, 32f);
			Blank("PointerTargetTag", gunman.transform).transform.localPosition = new Vector3(0f, 2f, 0f);
			ScGunman("Executioner", V(20f, 20f), V(20f, 14f)).ShootingTarget = ScVictim("Hostage", V(20f, 8f), ANIMATIONSTATES.Infantry.HOSTAGE).transform;
			PrisonerBehaviour courier = ScPrisoner("Courier", V(30f, 0f), false, ScPoint(V(30f, 0f), stay: 1f), ScPoint(V(30f, 14f), Point.Transition.BriefCaseWalk, stay: 100f));
			courier.GetComponent<Collider>().isTrigger = true;
			PrisonerBehaviour buyer = ScPrisoner("Buyer", V(30f, 10f), false, ScPoint(V(30f, 10f), stay: 100f));
			buyer.tag = "CarryItemReceiver";
			Blank("Hand", buyer.transform).AddComponent<DummyScript>().tag = "CarryItemReceiver";
			buyer.CarryItem = Hidden("BuyerCase", buyer.transform);
			GameObject dropped = Hidden("DroppedCase", null);
			dropped.transform.position = buyer.transform.position;
			dropped.AddComponent<BoxCollider>().isTrigger = true;
			dropped.AddComponent<ManageCarryItem>().CarryItem = dropped;
			courier.CarryItem = Blank("Briefcase", courier.transform);
			courier.CarryItem.AddComponent<ManageCarryItem>().CarryItem = dropped;
			PrisonerBehaviour lady = ScPrisoner("Lady", V(-10f, 10f), true, ScPoint(V(-10f, 10f), Point.Transition.FEMALEWALK, Point.Anim.TALK, 100f));
			Point purse = lady.gameObject.AddComponent<Point>();
			purse.PlayAnimation = Point.Anim.SNACHPURSE;
			purse.ArrivePointAnim = Point.Transition.THIEFWALK;
			lady.CarryItem = Blank("Purse", lady.transform);
			PrisonerBehaviour thief = ScPrisoner("Thief", V(-10f, 0f), false, ScPoint(V(-10f, 0f), stay: 1f),
				ScPoint(V(-10f, 12f), anim: Point.Anim.LOOKAROUND, stay: 3f), ScPoint(V(-10f, -20f), Point.Transition.MALERUN, stay: 100f));
			thief.isThief = true;
			thief.enemyTarget = lady.transform;
			thief.stolenItem = Hidden("StolenPurse", thief.transform);
			thief.gameObject.AddComponent<Point>().ArrivePointAnim = Point.Transition.FEMALERUN;
			thief.PanicPoint = ScPoint(V(-20f, -20f), Point.Transition.MALERUN, stay: 100f);
			ScClip(thief, "snatch", 0.5f, ANIMATIONSTATES.Infantry.LOOKAROUND);
			PrisonerBehaviour guard = ScPrisoner("Guard", V(-30f, 14f), false, ScPoint(V(-30f, 14f), stay: 100f));
			guard.gameObject.AddComponent<Point>().ArrivePointAnim = Point.Transition.SNEAK;
			PrisonerBehaviour brute = ScPrisoner("Brute", V(-30f, 0f), false, ScPoint(V(-30f, 0f), stay: 1f), ScPoint(V(-30f, 13f), anim: Point.Anim.ANGRYMODE, stay: 5f));
			brute.enemyTarget = guard.transform;
			brute.gameObject.AddComponent<AnimationEvents>().prisonerScript = brute;
			ScClip(brute, "stopTargetMovement", 2f, ANIMATIONSTATES.Infantry.SNEAK);
			ScClip(brute, "SwitchAttackingState", 1f, ANIMATIONSTATES.Infantry.ANGRYMODE);
			ANIMATIONSTATES.Infantry[] attacks = { ANIMATIONSTATES.Infantry.HEADBUTT, ANIMATIONSTATES.Infantry.PUNCHUPPERCUT, ANIMATIONSTATES.Infantry.HITPUNCHKICK };
			ScClip(brute, "HitToFace", 0.3f, attacks);
			ScClip(brute, "Death", 1f, attacks);
			ScClip(brute, "GoToIdle", 1.5f, attacks);
			PrisonerBehaviour escapee = ScPrisoner("Escapee", V(50f, 40f), false, ScPoint(V(50f, 40f), stay: 1f), ScPoint(V(50f, 46f), stay: 1f));
			escapee.RideStoppingPoint = ScPoint(V(50f, 58f), Point.Transition.MALERUN);
			escapee.RideStoppingPoint.name = "RidePoint";
			HeliMovement heli = Add<HeliMovement>("Helicopter");
			heli.transform.position = new Vector3(50f, 30f, -40f);
			heli.initialPoint = Blank("HeliStart").transform;
			heli.initialPoint.position = heli.transform.position;
			heli.EndPoint = Add<HeliTarget>("Helipad").transform;
			heli.EndPoint.position = new Vector3(50f, 5f, 60f);
			heli.PrisonerScript = new[] { escapee };
			heli.shouldComeFlying = true;
			ScNear("Helicopter", heli.transform, heli.EndPoint);
			ScNear("Escapee", escapee.transform, escapee.RideStoppingPoint.transform);
			ScShown(courier.CarryItem, dropped, buyer.CarryItem, lady.CarryItem, thief.stolenItem);
		});
		// a market: a pickpocket whose death sends a witness running (SudoPanic); behind him a stabber and a kisser wait, then walk off to kill two civilians
		EngineHost.RegisterScene("Market", () => {
			ScStage(3, V(0f, -10f));
			EnemyScript pickpocket = ScPrisoner("Pickpocket", V(0f, 20f), false, ScPoint(V(0f, 20f), anim: Point.Anim.LOOKAROUND)).GetComponent<EnemyScript>();
			PrisonerBehaviour witness = ScPrisoner("Witness", V(5f, 20f), true, ScPoint(V(5f, 20f), anim: Point.Anim.SCARED, stay: 1000f), ScPoint(V(5f, 40f), Point.Transition.MALERUN, stay: 100f));
			SudoPanic sudo = Add<SudoPanic>("SudoPanic");
			sudo.thief = pickpocket;
			sudo._civilian = witness;
			StabModule stab = ScTrigger<StabModule>("StabModule", V(-7f, 30f), new Vector3(2f, 2f, 2f));
			stab.Civilian = ScVictim("Shopper", V(-12f, 31f), ANIMATIONSTATES.Infantry.TALK);
			stab.KillerAnimStartTime = 0.5f;
			stab.CivilianAnimStartTime = 1.5f;
			ScAnimator(ScPrisoner("Stabber", V(-1.4f, 30f), false, ScPoint(V(-1.4f, 30f), stay: 12f), ScPoint(V(-12f, 30f), stay: 100f)));
			KissModule kiss = ScTrigger<KissModule>("KissModule", V(7f, 30f), new Vector3(2f, 2f, 2f));
			kiss.Civilian = ScVictim("Date", V(12f, 31f), ANIMATIONSTATES.Infantry.CHECKMAKEUP);
			kiss.Killer = ScAnimator(ScPrisoner("Kisser", V(1.4f, 30f), false, ScPoint(V(1.4f, 30f), stay: 21f), ScPoint(V(12f, 30f), stay: 100f))).gameObject;
			kiss.KillerAnimStartTime = 0.5f;
			kiss.CivilianAnimStartTime = 1f;
		});
		// the player on a 20 m tower: paratroopers dropped from a helicopter land and panic, supply bombs drop on a sentry, a thrower throws plates
		EngineHost.RegisterScene("Parachute", () => {
			ScStage(3, new Vector3(0f, 20f, -10f));
			EnemyParachutJump jump = Add<EnemyParachutJump>("TroopHeli");
			jump.transform.position = new Vector3(0f, 40f, 30f);
			jump.gameObject.AddComponent<Animator>();
			jump.ParatroopersEnemyList = new[] { ScParatrooper("Para1", -4f), ScParatrooper("Para2", 0f) };
			ParachutLanding ground = ScTrigger<ParachutLanding>("Ground", V(0f, 0f), new Vector3(200f, 1f, 200f));
			ground.GetComponent<BoxCollider>().center = new Vector3(0f, -0.5f, 0f);
			ScPrisoner("Sentry", V(10f, 20f), false, ScPoint(V(10f, 20f), stay: 1000f));
			ParachutBoxDropper dropper = Add<ParachutBoxDropper>("SupplyDrop");
			GameObject bomb = Blank("Bomb");
			bomb.AddComponent<SphereCollider>().isTrigger = true;
			bomb.AddComponent<Rigidbody>().drag = 1f;
			bomb.AddComponent<AudioSource>().clip = new AudioClip();
			bomb.AddComponent<bombHit>();
			dropper._parachutPrefab = EngineHost.Prefab(bomb);
			dropper._parachutPositions = new[] { Blank("DropPoint").transform };
			dropper._parachutPositions[0].position = new Vector3(10f, 20f, 20f);
			PlateThrower thrower = Add<PlateThrower>("Thrower");
			thrower.transform.position = new Vector3(-10f, 1f, 20f);
			GameObject plate = Blank("Plate");
			Blank("Disc", plate.transform).AddComponent<Rigidbody>().useGravity = false;
			thrower._platePrefab = EngineHost.Prefab(plate);
			thrower._plateTargetPositions = new[] { Blank("PlateTarget").transform };
			thrower._plateTargetPositions[0].position = new Vector3(-10f, 5f, 40f);
			thrower.frequency = 3f;
			ScShow("Bombs dropped", () => ScCount("Bomb(Clone)"));
			ScShow("Plates thrown", () => ScCount("Plate(Clone)"));
		});
		// the player's humvee (the player looking out to the left) drives into an ambush (EnemyEncounterScript) on a road with traffic, a bus and a jogger
		EngineHost.RegisterScene("Highway", () => {
			CarController humvee = ScCar("Humvee", V(0f, 0f), 10f);
			PlayerScript player = ScStage(2, V(0f, 0f), humvee.transform);
			player.transform.localRotation = Quaternion.Euler(0f, -30f, 0f);
			EnemyEncounterScript ambush = ScTrigger<EnemyEncounterScript>("Ambush", V(0f, 50f), new Vector3(6f, 1f, 2f));
			ambush.is_to_rotate_camera = true;
			ambush.First_person_controller = player.gameObject;
			ScShow("Player looks", () => Constants.AngleDiff(player.transform.eulerAngles.y, 0f) < 1f ? "ahead" : "to the side");
			ambush.EnemiesToBeActivated = new[] { ScGunman("Raider1", V(0f, 80f), V(0f, 60f)), ScGunman("Raider2", V(0f, 90f), V(0f, 70f)) };
			foreach (PrisonerBehaviour raider in ambush.EnemiesToBeActivated)
				raider.enabled = false;
			MoveTraffic traffic = Add<MoveTraffic>("Traffic");
			ScMoveCar("Sedan", traffic.transform, -20f);
			ScMoveCar("Bus", null, -30f).is_auto_move = true;
			MoveTowardsTarget jogger = Add<MoveTowardsTarget>("Jogger");
			jogger.transform.position = V(45f, 20f);
			jogger.gameObject.AddComponent<NavMeshAgent>();
			jogger.targets = Blank("Targets");
			foreach (float z in new[] { 0f, 40f })
				Blank("Target" + z, jogger.targets.transform).transform.position = V(30f + z, z);
			ScNear("Jogger", jogger.transform, jogger.targets.GetComponentsInChildren<Transform>());
		});
		// a police cruiser stops where thieves run for their getaway car ahead (TheifCarChaseStart); once both are aboard (TheifLoaderOnCar) the chase starts
		EngineHost.RegisterScene("Chase", () => {
			CarController cruiser = ScCar("Cruiser", V(0f, 0f), 10f);
			ScStage(2, V(0f, 0f), cruiser.transform);
			TheifCarChaseStart start = ScTrigger<TheifCarChaseStart>("ChaseStart", V(0f, 30f), new Vector3(6f, 1f, 2f));
			Point door = ScPoint(V(0f, 60f), Point.Transition.MALERUN, stay: 100f);
			start.EnemiesToBeActivated = new[] { ScPrisoner("Thief1", V(10f, 45f), false, ScPoint(V(10f, 45f))), ScPrisoner("Thief2", V(12f, 45f), false, ScPoint(V(12f, 45f))) };
			foreach (PrisonerBehaviour thief in start.EnemiesToBeActivated)
			{
				thief.tag = "SudoEnemy";
				thief.PanicPoint = door;
				thief.enabled = false;
			}
			CarController getaway = ScCar("Getaway", V(0f, 64f), 0f);
			TheifLoaderOnCar loader = ScTrigger<TheifLoaderOnCar>("Loader", V(0f, 60f), new Vector3(8f, 1f, 8f));
			loader.TheifCar = getaway.gameObject.AddComponent<CarAIControl>();
			loader.policeCar = start;
			loader.EnemiesToload = new[] { ScSeated("Seated1", getaway.transform), ScSeated("Seated2", getaway.transform) };
			ScShow("Getaway car on", () => loader.TheifCar.isCarOn);
		});
		// an armoured truck drives at the player, its laser turret firing until its driver is shot
		EngineHost.RegisterScene("Convoy", () => {
			ScStage(1, V(0f, 0f));
			CarController truck = ScCar("LaserTruck", V(0f, 100f), 2f);
			truck.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			LaserTurret turret = Add<LaserTurret>("Turret", truck.transform);
			turret.transform.localPosition = new Vector3(0f, 3f, 0f);
			WSP_HighRezLaser laser = Add<WSP_HighRezLaser>("Laser", turret.transform);
			turret._enemyDriver = ScMan<EnemySoldierScript>("Driver", V(0f, 101f), false, truck.transform);
			turret._enemyDriver.isDriver = true;
			turret._enemyDriver.gameObject.AddComponent<PrisonerBehaviour>().IsVehicleEnemy = true;
			turret._burnEffect = Hidden("Fire", truck.transform);
			ScShow("Laser", () => laser.isFiring ? "firing" : "off");
			ScShown(turret._burnEffect);
		});
		// level 0 intro: the truck drives the player to the gate (an encounter trigger that stops it), the player walks in after the instructor; SkipCine ends it
		EngineHost.RegisterScene("Cinematic", () => {
			CarController truck = ScCar("Truck", V(0f, 0f), 0f);
			truck.gameObject.AddComponent<CarAudio>().enabled = false;
			PlayerScript player = ScStage(1, new Vector3(0f, 1f, 0f), truck.transform);
			player.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 1f, 0f);
			player.gameObject.AddComponent<EventHandler>();
			Camera camera = player.GetComponentInChildren<Camera>();
			camera.gameObject.AddComponent<CameraFade>();
			Add<SkinnedMeshRenderer>("Arms", camera.transform);
			scHud.Objective.text = "Follow the instructor to the range.";
			Cinematic cine = Add<Cinematic>("Cinematic");
			cine._player = player.gameObject;
			cine.playerCamera = camera;
			cine.headbobber = camera.gameObject.AddComponent<HeadBobber>();
			cine.headbobber.enabled = false;
			cine.headbobber.bobbingSpeed = 10f;
			cine.FirstPersonMov = player.gameObject.AddComponent<PlayerMovement>();
			cine.FirstPersonMov.enabled = false;
			cine.FirstPersonMov.anim = player.gameObject.AddComponent<Animator>();
			cine.FirstPersonMov.pickupGun = Blank("PickupGun");
			cine.FirstPersonMov.positions = Array.ConvertAll(new[] { V(10f, 55f), V(10f, 60f), V(10f, 64f) }, at => new MovementStruct { Pos = PlacedAt("WalkPoint", at).transform, WaitTime = 8f, Speed = 2f });
			cine.playerAnimation = player.gameObject.AddComponent<Animation>();
			cine.CinematicCameraAnimation = Add<Animation>("CinematicCamera");
			cine._car = truck;
			cine.playerPositionOnGround = ScTrigger<TriggerCine2>("TriggerCine2", V(10f, 50f), new Vector3(2f, 2f, 2f)).transform;
			cine.Instructor = ScPrisoner("Instructor", V(12f, 52f), false, ScPoint(V(12f, 52f), stay: 1f), ScPoint(V(12f, 70f), stay: 100f)).gameObject;
			PrisonerBehaviour ally = ScPrisoner("Ally", new Vector3(1f, 1f, -1f), false, ScPoint(V(8f, 50f), stay: 100f));
			ally.transform.parent = truck.transform;
			ally.IsVehicleEnemy = true;
			ally.enabled = ally.GetComponent<NavMeshAgent>().enabled = false;
			cine.Allies = new[] { ally };
			cine.AllyPos = new[] { PlacedAt("AllyPos", V(8f, 50f)).transform };
			Sniper3DGameplayTutorialManager tutorial = Add<Sniper3DGameplayTutorialManager>("GameplayTutorial");
			tutorial.BreatherHighlight = Blank("BreatherHighlight", Blank("Breather", tutorial.transform).transform).transform;
			tutorial.szs = tutorial.gameObject.AddComponent<ScopeZoomScript>();
			foreach (Transform part in ScWire(tutorial).GetComponentsInChildren<Transform>())
				part.gameObject.SetActive(part == tutorial.BeginHighlight || part == tutorial.BreatherHighlight);
			tutorial.BeginHighlight.parent = tutorial.BeginButton;
			cine.Tmanager = tutorial;
			cine.SkipButton = Hidden("SkipButton", null);
			foreach (GameObject dialogue in new[] { ScWire(cine).FacilityIntro, cine.SoldierDialogue, cine.SoldierDialogue2, cine.Hustle, cine.Welcome, cine.LetsBegin, cine.Mission })
				dialogue.SetActive(false);
			ScTrigger<EnemyEncounterScript>("Gate", V(0f, 40f), new Vector3(6f, 1f, 2f)).EnemiesToBeActivated = new PrisonerBehaviour[0];
			ScNear("Player", player.transform, cine.playerPositionOnGround, cine.FirstPersonMov.positions[2].Pos);
			ScShown(cine.FacilityIntro, cine.SoldierDialogue, cine.Hustle, cine.Welcome, cine.LetsBegin, cine.Mission, cine.SkipButton, cine.gameObject, tutorial.BeginButton.gameObject);
		});
	}

	static ScWatch watch;
	static HudScript scHud;

	// the example's view of a scripted scene: prints a watched line each time it changes
	public class ScWatch : MonoBehaviour
	{
		public List<Func<string>> lines = new List<Func<string>>();
		string[] last = new string[0];

		void LateUpdate()
		{
			Array.Resize(ref last, lines.Count);
			for (int i = 0; i < lines.Count; i++)
			{
				string s = lines[i]();
				if (s != last[i])
					Console.WriteLine("   " + Time.time.ToString("0.00") + "s " + (last[i] = s));
			}
		}
	}

	// an animation clip's event (the Animator stand-in has no clips): sent to the object once its State has run `at` seconds
	public class ScClipEvent : MonoBehaviour
	{
		public int[] states;
		public float at;
		public string message;
		float t;

		void Update()
		{
			if (Array.IndexOf(states, GetComponent<Animator>().GetInteger("State")) < 0)
				t = 0f;
			else if (t < at && (t += Time.deltaTime) >= at)
				SendMessage(message);
		}
	}

	static void ScClip(Component c, string message, float at, params ANIMATIONSTATES.Infantry[] states)
	{
		ScClipEvent e = c.gameObject.AddComponent<ScClipEvent>();
		e.states = Array.ConvertAll(states, s => (int)s);
		e.at = at;
		e.message = message;
	}

	static void ScShow(string label, Func<object> value)
	{
		if (!watch)
			watch = Add<ScWatch>("Watch");
		watch.lines.Add(() => label + ": " + value());
	}

	static void ScShown(params GameObject[] objects)
	{
		foreach (GameObject go in objects)
			ScShow(go.name, () => go.activeInHierarchy ? "shown" : "hidden");
	}

	static Vector3 V(float x, float z)
	{
		return new Vector3(x, 0f, z);
	}

	// which of the spots the object is at, within 6 m
	static void ScNear(string label, Transform who, params Component[] spots)
	{
		ScShow(label, () => {
			Component at = Array.Find(spots, s => Vector3.Distance(s.transform.position, who.position) <= 6f);
			return at ? "at " + at.name : "on the way";
		});
	}

	static int ScCount(string name)
	{
		return Array.FindAll(UnityEngine.Object.FindObjectsOfType<GameObject>(), go => go.name == name).Length;
	}

	// the player's camera, the HUD (begin screen, kill count, fail/complete panel), begin button, enemy count, sounds and the example's watch
	static PlayerScript ScStage(int enemies, Vector3 at, Transform parent = null)
	{
		PlayerScript player = StagePlayer(parent);
		player.transform.position = at;
		HudScript hud = scHud = StageHud(player, enemies);
		hud.MissionDetailsDialog = Blank("MissionDetails", Blank("BeginScreen", hud.transform).transform).transform;
		hud.spawnManager = Add<EnemySpawnManager>("BeginButton", hud.transform);
		hud.spawnManager.enemyPrefabs = new GameObject[0];
		ScWire(hud).levelFailComplete.SetActive(false);
		ScShow("Player health", () => player.playerCurrentHealth);
		ScShow("Level", () => !hud.levelFailComplete.activeSelf ? "playing" : Constants.LevelFail ? "failed" : "complete");
		return player;
	}

	// gives each unset GameObject, Transform or TextMesh field a blank object under the script
	static T ScWire<T>(T script) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			Type t = f.FieldType;
			if (f.GetValue(script) != null || t != typeof(GameObject) && t != typeof(Transform) && t != typeof(TextMesh))
				continue;
			GameObject go = Blank(f.Name, script.transform);
			f.SetValue(script, t == typeof(GameObject) ? go : t == typeof(Transform) ? (object)go.transform : go.AddComponent<TextMesh>());
		}
		return script;
	}

	static T ScTrigger<T>(string name, Vector3 at, Vector3 size) where T : Component
	{
		BoxCollider box = Add<BoxCollider>(name);
		box.transform.position = at;
		box.center = new Vector3(0f, size.y / 2f, 0f);
		box.size = size;
		box.isTrigger = true;
		return box.gameObject.AddComponent<T>();
	}

	static Point ScPoint(Vector3 at, Point.Transition walk = Point.Transition.MALEWALK, Point.Anim anim = Point.Anim.IDLE, float stay = 3f)
	{
		Point p = Add<Point>("Point");
		p.transform.position = at;
		p.ArrivePointAnim = walk;
		p.PlayAnimation = anim;
		p.stayTime = stay;
		return p;
	}

	// a man-sized body tagged enemy: capsule, nav agent, kinematic rigidbody, Animator and an EnemyScript one shot kills, watched
	static T ScMan<T>(string name, Vector3 at, bool civilian = false, Transform parent = null) where T : EnemyScript
	{
		T man = Add<T>(name, parent);
		man.tag = "enemy";
		man.transform.position = at;
		man.MAX_HEALTH = 1f;
		man.isCivilian = civilian;
		man.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 1f, 0f);
		man.gameObject.AddComponent<NavMeshAgent>();
		Rigidbody body = man.gameObject.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		Animator animator = man.gameObject.AddComponent<Animator>();
		ScShow(name, () => !man.IsAlive ? "dead" : animator.GetInteger("State") == 0 ? "still" : ((ANIMATIONSTATES.Infantry)animator.GetInteger("State")).ToString());
		return man;
	}

	// an inmate (a soldier enemy) or civilian walking its points in order
	static PrisonerBehaviour ScPrisoner(string name, Vector3 at, bool civilian, params Point[] route)
	{
		PrisonerBehaviour pb = (civilian ? ScMan<EnemyScript>(name, at, true) : ScMan<EnemySoldierScript>(name, at)).gameObject.AddComponent<PrisonerBehaviour>();
		pb.TargetGO = Blank(name + "Points");
		foreach (Point p in route)
			p.transform.parent = pb.TargetGO.transform;
		return pb;
	}

	// stands with a gun until the player's fire, then runs to its shoot point and fires at the player (or its ShootingTarget)
	static PrisonerBehaviour ScGunman(string name, Vector3 at, Vector3 shootPoint)
	{
		PrisonerBehaviour pb = ScPrisoner(name, at, false, ScPoint(at, anim: Point.Anim.IDLEWITHGUN, stay: 100f));
		pb.canShoot = true;
		pb.ShootPoint = ScPoint(shootPoint, Point.Transition.MALERUN, Point.Anim.AIM, 100f);
		return pb;
	}

	static ModelAnimatorScript ScAnimator(Component c)
	{
		ModelAnimatorScript m = c.gameObject.AddComponent<ModelAnimatorScript>();
		typeof(ModelAnimatorScript).GetField("animator", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m, c.GetComponent<Animator>());
		return m;
	}

	static GameObject ScVictim(string name, Vector3 at, ANIMATIONSTATES.Infantry state)
	{
		EnemyScript victim = ScMan<EnemyScript>(name, at, true);
		ModelAnimatorScript anim = ScAnimator(victim);
		anim.Default_Anim = state;
		anim.is_play_default_anim = true;
		return victim.gameObject;
	}

	// hidden under the helicopter until dropped: falls under its parachute, its PrisonerBehaviour waiting for the landing
	static GameObject ScParatrooper(string name, float x)
	{
		EnemySoldierScript para = ScMan<EnemySoldierScript>(name, new Vector3(x, 38f, 30f));
		para.dontPlayDeathAnimation = true;
		Rigidbody body = para.GetComponent<Rigidbody>();
		body.isKinematic = false;
		body.useGravity = true;
		body.drag = 1f;
		para.GetComponent<NavMeshAgent>().enabled = false;
		ModelAnimatorScript anim = ScAnimator(para);
		anim.Default_Anim = ANIMATIONSTATES.Infantry.PARACHUTEFLIGHT;
		anim.is_play_default_anim = true;
		GameObject chute = Add<ParachutModel>(name + "Chute", para.transform).gameObject;
		PrisonerBehaviour pb = para.gameObject.AddComponent<PrisonerBehaviour>();
		pb.enabled = false;
		pb.TargetGO = Blank(name + "Points");
		ScPoint(new Vector3(x, 0f, 30f)).transform.parent = pb.TargetGO.transform;
		pb.PanicPoint = ScPoint(new Vector3(x * 3f - 4f, 0f, 15f), Point.Transition.MALERUN, Point.Anim.DUCK, 100f);
		para.gameObject.SetActive(false);
		ScShown(chute);
		return para.gameObject;
	}

	// a car tagged Vehicle with a low box collider, driving forward at its MaxSpeed
	static CarController ScCar(string name, Vector3 at, float speed)
	{
		CarController car = Add<CarController>(name);
		car.tag = "Vehicle";
		car.transform.position = at;
		car.MaxSpeed = speed;
		BoxCollider box = car.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(2f, 1f, 4f);
		box.center = new Vector3(0f, 0.5f, 0f);
		ScShow(name + " speed", () => car.MaxSpeed);
		return car;
	}

	// a thief seated in the getaway car, shown when loaded; fires back at the player's shots
	static GameObject ScSeated(string name, Transform car)
	{
		PrisonerBehaviour pb = ScMan<EnemySoldierScript>(name, car.position, false, car).gameObject.AddComponent<PrisonerBehaviour>();
		pb.IsVehicleEnemy = pb.canShoot = true;
		pb.gameObject.SetActive(false);
		return pb.gameObject;
	}

	// a traffic car on its own road: a nav agent driving a loop of MovePoints
	static MoveCar ScMoveCar(string name, Transform parent, float x)
	{
		MoveCar car = Add<MoveCar>(name, parent);
		car.transform.position = V(x, 0f);
		car.gameObject.AddComponent<NavMeshAgent>().speed = 8f;
		car.Path = Blank(name + "Path").transform;
		foreach (float z in new[] { 40f, 80f, 120f })
			Blank("MovePoint" + z, car.Path).AddComponent<MovePoint>().transform.position = V(x, z);
		ScNear(name, car.transform, car.Path.GetComponentsInChildren<MovePoint>());
		return car;
	}
}
