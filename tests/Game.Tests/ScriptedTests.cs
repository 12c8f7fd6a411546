using System;
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

// J14 prisoner AI and J15 scripted scenes, through the example's Prison, Market, Parachute, Highway, Chase, Convoy and Cinematic scenes
public class ScriptedTests : GameTest
{
	static void Load(string scene, bool begin = true)
	{
		EngineHost.LoadScene(scene);
		EngineHost.Step();
		if (begin)
			Press("OnBeginPressed");
	}

	static void Press(string press)
	{
		EngineHost.Step(0.02f, () => Scenes.Press(press));
	}

	static bool Until(Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds && !done(); t += 0.02f)
			EngineHost.Step();
		return done();
	}

	static T Get<T>(string name) where T : Component
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<T>(), c => c.name == name);
	}

	static PrisonerBehaviour Pb(string name) { return Get<PrisonerBehaviour>(name); }

	static ANIMATIONSTATES.Infantry State(string name)
	{
		return (ANIMATIONSTATES.Infantry)Get<Animator>(name).GetInteger("State");
	}

	static bool Dead(string name) { return Get<EnemyScript>(name).currentHealth <= 0f && !Get<Collider>(name).enabled; }

	static bool Near(Component a, Component b, float d) { return Vector3.Distance(a.transform.position, b.transform.position) <= d; }

	static float Health() { return UnityEngine.Object.FindObjectOfType<PlayerScript>().playerCurrentHealth; }

	static float Speed(string car) { return Get<CarController>(car).MaxSpeed; }

	static bool Shown(GameObject go) { return go.activeInHierarchy; }

	static HudScript Hud() { return UnityEngine.Object.FindObjectOfType<HudScript>(); }

	[Fact]
	public void WalkerWalksItsPointsPlayingEachPointsAnimation()
	{
		Load("Prison");
		Assert.True(Until(() => State("Walker") == ANIMATIONSTATES.Infantry.FEMALEWALK, 2f));
		Point talk = Pb("Walker").TargetGO.GetComponentsInChildren<Point>()[1];
		Assert.True(Until(() => State("Walker") == ANIMATIONSTATES.Infantry.TALK, 10f));
		Assert.True(Near(Pb("Walker"), talk, 3f));
		Assert.True(Until(() => State("Walker") == ANIMATIONSTATES.Infantry.CAUTIOUSWALK, 5f));
	}

	[Fact]
	public void PlayersFirePanicsTheWalkerToItsPanicPoint()
	{
		Load("Prison");
		EngineHost.Run(2f);
		Press("OnFirePressed");
		EngineHost.Step();
		Assert.Equal(ANIMATIONSTATES.Infantry.MALERUN, State("Walker"));
		Assert.True(Until(() => State("Walker") == ANIMATIONSTATES.Infantry.DUCKDUEFEAR, 20f));
		Assert.True(Near(Pb("Walker"), Pb("Walker").PanicPoint, 3f));
	}

	[Fact]
	public void GunmenRunToTheirShootPointsAndShootThePlayerAndTheHostage()
	{
		Load("Prison");
		EngineHost.Run(1f);
		Assert.Equal(100f, Health());
		Assert.Contains(GUI.Drawn, d => d.StartsWith("DrawTexture Indicator"));
		Press("OnFirePressed");
		Assert.True(Until(() => Dead("Hostage"), 10f));
		Assert.True(Near(Pb("Executioner"), Pb("Executioner").ShootPoint, 3f));
		Assert.Equal(95f, Health());
		EngineHost.Run(1.1f);
		Assert.True(Constants.LevelFail && Hud().levelFailComplete.activeSelf);
		GUI.Drawn.Clear();
		EngineHost.Step();
		Assert.Empty(GUI.Drawn);
	}

	[Fact]
	public void CourierDropsTheBriefcaseAndTheBuyerPicksItUp()
	{
		Load("Prison");
		PrisonerBehaviour courier = Pb("Courier"), buyer = Pb("Buyer");
		GameObject dropped = courier.CarryItem.GetComponent<ManageCarryItem>().CarryItem, hand = buyer.GetComponentInChildren<DummyScript>().gameObject;
		Assert.True(Until(() => State("Courier") == ANIMATIONSTATES.Infantry.PUTBRIEFCASE, 15f));
		Assert.False(Shown(courier.CarryItem));
		Assert.True(Until(() => Shown(dropped), 1f));
		Assert.True(Until(() => Shown(buyer.CarryItem), 2f));
		Assert.False(Shown(dropped) || Shown(hand));
	}

	[Fact]
	public void ThiefSnatchesTheLadysPurse()
	{
		Load("Prison");
		PrisonerBehaviour thief = Pb("Thief"), lady = Pb("Lady");
		Assert.True(Until(() => Shown(thief.stolenItem), 15f));
		Assert.False(Shown(lady.CarryItem));
		Assert.Equal(ANIMATIONSTATES.Infantry.FREAKOUT, State("Lady"));
		EngineHost.Run(2f);
		Assert.Same(thief.gameObject, lady.thiefTarget);
		Assert.True(Until(() => Near(thief, thief.PanicPoint, 1f), 30f));
		Assert.True(Until(() => State("Lady") == ANIMATIONSTATES.Infantry.FEMALERUN, 100f));
		Assert.True(Until(() => Near(lady, thief, 3f), 40f));
	}

	[Fact]
	public void BrutesAnimationEventsBeatAndKillTheGuard()
	{
		Load("Prison");
		Assert.True(Until(() => State("Guard") == ANIMATIONSTATES.Infantry.SCARED, 5f));
		Assert.True(Until(() => State("Guard") == ANIMATIONSTATES.Infantry.HITREACTION, 15f));
		Assert.False(Dead("Guard"));
		Assert.True(Until(() => Dead("Guard"), 1f));
		Assert.Equal(7, LMC.g_enemyUnitsRemaining);
		Assert.Equal("1/8", Hud().txtEnemyCount.text);
		Assert.True(Until(() => State("Brute") == ANIMATIONSTATES.Infantry.IDLE, 1f));
	}

	[Fact]
	public void HelicopterLandsForTheEscapeeAndFliesBack()
	{
		Load("Prison");
		HeliMovement heli = Get<HeliMovement>("Helicopter");
		PrisonerBehaviour escapee = Pb("Escapee");
		Assert.True(Until(() => State("Escapee") == ANIMATIONSTATES.Infantry.MALERUN, 5f));
		Assert.Equal(5f, heli.transform.position.y, 0);
		Assert.True(Until(() => Near(escapee, escapee.RideStoppingPoint, 0.5f), 20f));
		Press("HeliFlyBack");
		Assert.True(Until(() => heli.transform.position.y > 20f, 6f));
	}

	[Fact]
	public void TurnedHelicopterAndBoatMoveTheWayTheyFace()
	{
		Load("Prison");
		HeliMovement heli = Get<HeliMovement>("Helicopter");
		heli.transform.position = new Vector3(-20f, 30f, -10f);
		heli.transform.rotation = Quaternion.LookRotation(new Vector3(70f, 0f, 70f));
		Assert.True(Until(() => Near(heli, heli.EndPoint, 5f), 15f));
		heli.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Vector3 from = heli.transform.position;
		Press("moveBoat");
		EngineHost.Run(2f);
		Assert.True(heli.transform.position.x > from.x + 10f);
		Assert.Equal(from.z, heli.transform.position.z, 1);
	}

	[Fact]
	public void ShotPrisonerStaysDeadAtItsPoint()
	{
		Load("Market");
		EngineHost.Run(1f);
		Press("OnFirePressed");
		Assert.True(Dead("Pickpocket"));
		Assert.Equal("1/3", Hud().txtEnemyCount.text);
		EngineHost.Run(4f);
		Assert.Equal(ANIMATIONSTATES.Infantry.DEATH, State("Pickpocket"));
	}

	[Fact]
	public void WitnessRunsTwoSecondsAfterThePickpocketDies()
	{
		Load("Market");
		Press("OnFirePressed");
		EngineHost.Run(1.9f);
		Assert.Equal(ANIMATIONSTATES.Infantry.SCARED, State("Witness"));
		Assert.True(Until(() => State("Witness") == ANIMATIONSTATES.Infantry.MALERUN, 0.3f));
	}

	[Fact]
	public void StabberStabsTheShopperToDeathAndTheLevelFails()
	{
		Load("Market");
		Assert.True(Until(() => State("Stabber") == ANIMATIONSTATES.Infantry.STAB, 20f));
		Assert.True(Until(() => State("Shopper") == ANIMATIONSTATES.Infantry.HITREACTION, 1.1f));
		Assert.True(Until(() => Dead("Shopper"), 3.1f));
		EngineHost.Run(1.1f);
		Assert.True(Constants.LevelFail && Hud().levelFailComplete.activeSelf);
	}

	[Fact]
	public void KissOfDeathKillsTheDate()
	{
		Load("Market");
		Assert.True(Until(() => State("Kisser") == ANIMATIONSTATES.Infantry.KISS, 30f));
		EngineHost.Run(4.4f);
		Assert.False(Dead("Date"));
		Assert.True(Until(() => Dead("Date"), 0.2f));
	}

	[Fact]
	public void DroppedParatrooperLandsDropsItsParachuteAndPanics()
	{
		Load("Parachute");
		Press("DropEnemy");
		EnemyParachutJump heli = Get<EnemyParachutJump>("TroopHeli");
		GameObject para = heli.ParatroopersEnemyList[0];
		Assert.True(Shown(para) && !Shown(heli.ParatroopersEnemyList[1]));
		Assert.True(Until(() => State("Para1") == ANIMATIONSTATES.Infantry.PARACHUTEFLIGHT && para.transform.position.y < 35f, 2f));
		Assert.True(Until(() => State("Para1") == ANIMATIONSTATES.Infantry.IDLE, 10f));
		Assert.True(para.GetComponent<Rigidbody>().isKinematic && para.GetComponent<NavMeshAgent>().enabled);
		Assert.False(Shown(para.transform.FindChild("Para1Chute").gameObject));
		Assert.True(Until(() => State("Para1") == ANIMATIONSTATES.Infantry.MALERUN, 1.1f));
	}

	[Fact]
	public void ParatrooperShotInTheAirFallsFreeAndLandsDead()
	{
		Load("Parachute");
		Press("DropEnemy");
		Press("DropEnemy");
		GameObject para = Get<EnemyParachutJump>("TroopHeli").ParatroopersEnemyList[1];
		Assert.True(Until(() => para.transform.position.y < 21f, 5f));
		Press("OnFirePressed");
		Assert.True(Get<EnemyScript>("Para2").currentHealth <= 0f);
		Assert.Equal("1/3", Hud().txtEnemyCount.text);
		Assert.Equal(0f, para.GetComponent<Rigidbody>().drag);
		Assert.True(Until(() => para.GetComponent<Rigidbody>().isKinematic, 3f));
		Assert.Equal(ANIMATIONSTATES.Infantry.DEATH, State("Para2"));
		Assert.True(Shown(para.transform.FindChild("Para2Chute").gameObject));
	}

	static int Count(string name)
	{
		return Array.FindAll(UnityEngine.Object.FindObjectsOfType<GameObject>(), go => go.name == name).Length;
	}

	[Fact]
	public void SupplyBombsDropOnlyAfterBegin()
	{
		Load("Parachute", false);
		EngineHost.Run(6f);
		Assert.Equal(0, Count("Bomb(Clone)"));
		Press("OnBeginPressed");
		Assert.True(Until(() => Count("Bomb(Clone)") == 1, 6f));
		Assert.Equal(new Vector3(10f, 20f, 20f), Get<bombHit>("Bomb(Clone)").transform.position);
	}

	[Fact]
	public void BombKillsTheSentryItFallsOn()
	{
		Load("Parachute");
		Assert.True(Until(() => Dead("Sentry"), 5f));
		Assert.Equal(2, LMC.g_enemyUnitsRemaining);
		Assert.Equal("1/3", Hud().txtEnemyCount.text);
		Assert.True(Get<bombHit>("Bomb(Clone)").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PlateThrowerThrowsPlatesAtItsTarget()
	{
		Load("Parachute");
		Assert.True(Until(() => Count("Plate(Clone)") == 1, 1.5f));
		Vector3 from = Get<Rigidbody>("Disc").transform.position;
		EngineHost.Run(0.2f);
		Vector3 to = Get<Rigidbody>("Disc").transform.position;
		Assert.True(to.z > from.z + 5f && to.y > from.y);
	}

	[Fact]
	public void AmbushStopsTheHumveeUntilBothRaidersDie()
	{
		Load("Highway");
		Transform view = Get<PlayerScript>("Player").transform;
		Assert.Equal(330f, view.eulerAngles.y, 1);
		Assert.True(Until(() => Speed("Humvee") == 0f, 6f));
		Assert.True(Pb("Raider1").enabled);
		EngineHost.Run(2f);
		Assert.Equal(0f, view.localEulerAngles.y, 1);
		Assert.True(Pb("Raider2").enabled);
		Press("OnFirePressed");
		Assert.True(Dead("Raider1") && Speed("Humvee") == 0f);
		Assert.Equal("1/2", Hud().txtEnemyCount.text);
		Press("OnFirePressed");
		Assert.True(Dead("Raider2"));
		Assert.Equal("2/2", Hud().txtEnemyCount.text);
		Assert.Equal(10f, Speed("Humvee"));
		EngineHost.Run(1.6f);
		Assert.Equal(330f, view.localEulerAngles.y, 1);
	}

	[Fact]
	public void TrafficStartsItsCarsAfterTwoSeconds()
	{
		Load("Highway", false);
		Vector3 start = Get<MoveCar>("Sedan").transform.position;
		EngineHost.Run(1.9f);
		Assert.Equal(start, Get<MoveCar>("Sedan").transform.position);
		Assert.True(Until(() => Get<MoveCar>("Sedan").transform.position.z > 115f, 20f));
	}

	[Fact]
	public void AutoMovingBusDrivesOnlyAfterBegin()
	{
		Load("Highway", false);
		EngineHost.Run(3f);
		Assert.Equal(0f, Get<MoveCar>("Bus").transform.position.z);
		Press("OnBeginPressed");
		Assert.True(Until(() => Get<MoveCar>("Bus").transform.position.z > 10f, 3f));
	}

	[Fact]
	public void JoggerRunsBetweenItsTargets()
	{
		Load("Highway", false);
		Transform[] targets = Get<MoveTowardsTarget>("Jogger").targets.transform.GetComponentsInChildren<Transform>();
		foreach (Transform target in new[] { targets[1], targets[2] })
			Assert.True(Until(() => Near(Get<MoveTowardsTarget>("Jogger"), target, 5f), 60f));
	}

	[Fact]
	public void CruiserStopsAtTheChaseStartAndTheThievesRun()
	{
		Load("Chase");
		Assert.True(Until(() => Speed("Cruiser") == 0f, 4f));
		Assert.True(Until(() => State("Thief1") == ANIMATIONSTATES.Infantry.MALERUN, 1.1f));
		Assert.True(Until(() => State("Thief2") == ANIMATIONSTATES.Infantry.MALERUN, 1.1f));
	}

	[Fact]
	public void LoadedThievesStartTheChaseAndShootBack()
	{
		Load("Chase");
		TheifLoaderOnCar loader = Get<TheifLoaderOnCar>("Loader");
		Assert.True(Until(() => loader.TheifCar.isCarOn, 20f));
		Assert.Equal(10f, Speed("Cruiser"));
		Assert.Equal(15f, Speed("Getaway"));
		Assert.False(Shown(loader.gameObject) || Shown(loader.policeCar.EnemiesToBeActivated[1].gameObject));
		Assert.True(Array.TrueForAll(loader.EnemiesToload, Shown));
		Press("OnFirePressed");
		Assert.True(Dead("Seated2"));
		Assert.Equal("1/2", Hud().txtEnemyCount.text);
		Assert.Equal(ANIMATIONSTATES.Infantry.AIM, State("Seated1"));
		Assert.Equal(98f, Health());
	}

	[Fact]
	public void LaserFiresUntilItsDriverDiesThenTheTruckStopsBurning()
	{
		Load("Convoy");
		WSP_HighRezLaser laser = Get<WSP_HighRezLaser>("Laser");
		Assert.True(Until(() => laser.isFiring, 1.5f));
		Assert.Equal(97f, Health());
		Press("OnFirePressed");
		Assert.True(Dead("Driver"));
		Assert.Equal("1/1", Hud().txtEnemyCount.text);
		Assert.True(Until(() => Speed("LaserTruck") == 0f, 9f));
		Assert.True(Hud().levelFailComplete.activeSelf && !Constants.LevelFail);
		Assert.False(laser.isFiring);
		Assert.True(Shown(Get<LaserTurret>("Turret")._burnEffect));
	}

	static Cinematic Cine() { return UnityEngine.Object.FindObjectOfType<Cinematic>(); }

	[Fact]
	public void SkippingTheCinematicStartsNormalGameplay()
	{
		Load("Cinematic", false);
		Cinematic cine = Cine();
		EngineHost.Run(7f);
		Assert.True(Shown(cine.SkipButton) && !Shown(Hud().MissionDetailsDialog.gameObject));
		Press("SkipCine");
		EngineHost.Step();
		Assert.False(Shown(cine.gameObject) || Shown(cine.SkipButton));
		Assert.True(Shown(cine.Tmanager.BeginButton.gameObject) && Shown(Hud().MissionDetailsDialog.gameObject) && Shown(Get<MouseLook>("Main Camera").Guns));
		Assert.True(Near(cine._player.transform, cine.FirstPersonMov.positions[2].Pos, 0f));
		Assert.Contains("GA: Mission0:Tutorial:CinematicSkip", EngineHost.Log);
	}

	[Fact]
	public void IntroDrivesThePlayerToTheGateAndOntoTheGround()
	{
		Load("Cinematic", false);
		Cinematic cine = Cine();
		EngineHost.Run(1.1f);
		Assert.True(Shown(cine.FacilityIntro) && !Shown(Get<MouseLook>("Main Camera").Guns));
		EngineHost.Run(5f);
		Assert.True(Shown(cine.SoldierDialogue) && Speed("Truck") == 20f);
		Assert.True(Until(() => Speed("Truck") == 0f, 3f));
		Assert.True(Until(() => cine._player.transform.parent == null, 3f));
		Assert.True(Near(cine._player.transform, cine.playerPositionOnGround, 0f) && Near(cine.Allies[0], cine.AllyPos[0], 0f) && cine.Allies[0].enabled);
		Assert.True(Until(() => Shown(cine.Hustle), 1f));
	}

	[Fact]
	public void TriggerCine2StartsTheWalkAndTheInstructorsLines()
	{
		Load("Cinematic", false);
		Cinematic cine = Cine();
		Assert.True(Until(() => cine.FirstPersonMov.enabled, 12f));
		Assert.True(cine.headbobber.enabled);
		EngineHost.Run(7.1f);
		Assert.True(Shown(cine.Welcome));
	}

	[Fact]
	public void PlayerMovementWalksInPicksUpTheGunAndEndsTheCinematic()
	{
		Load("Cinematic", false);
		Cinematic cine = Cine();
		GameObject guns = Get<MouseLook>("Main Camera").Guns;
		Assert.True(Until(() => cine.FirstPersonMov.enabled, 12f));
		Assert.True(Until(() => Shown(guns), 25f));
		Assert.False(Shown(cine.FirstPersonMov.pickupGun));
		Assert.True(Until(() => !Shown(cine.gameObject), 30f));
		EngineHost.Step();
		Assert.True(Shown(cine.Tmanager.BeginButton.gameObject) && !cine.FirstPersonMov.enabled);
		Assert.True(Pb("Instructor").transform.position.z > 53f);
	}

	[Fact]
	public void HeadBobberBobsTheCameraAndPlaysFootsteps()
	{
		Load("Cinematic", false);
		Cinematic cine = Cine();
		Assert.True(Until(() => cine.headbobber.enabled, 12f));
		float low = 9f, high = 0f;
		for (int i = 0; i < 60; i++, EngineHost.Step())
		{
			low = Mathf.Min(low, cine.headbobber.transform.position.y);
			high = Mathf.Max(high, cine.headbobber.transform.position.y);
		}
		Assert.True(low < 1.85f && high > 2.15f && high <= 2.2f);
		AudioSource walk = SoundManager.INSTANCE.sounds[(int)SoundManager.Sound.WALKSOUND];
		Assert.True(walk.isPlaying);
		Assert.True(Until(() => !cine.FirstPersonMov.isPlayerMoving, 10f));
		walk.Stop();
		EngineHost.Run(1f);
		Assert.False(walk.isPlaying);
	}

	[Fact]
	public void WalkAnimationEventPlaysTheWalkSound()
	{
		Load("Cinematic", false);
		Press("playWalkSound");
		Assert.True(SoundManager.INSTANCE.sounds[(int)SoundManager.Sound.WALKSOUND].isPlaying);
	}
}
