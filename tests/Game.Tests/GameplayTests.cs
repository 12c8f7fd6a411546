using System.Linq;
using UnityEngine;
using Xunit;

// J12 HUD, J13 enemy combat, J16 training targets, J2 back key: the example's Gameplay, Training and TrainingScales scenes.
public class GameplayTests : GameTest
{
	HudScript hud;

	void Load(string scene)
	{
		EngineHost.LoadScene(scene);
		EngineHost.Step();
		hud = Object.FindObjectOfType<HudScript>();
	}

	// the level as the example starts it: the boot up to the menu, then the level (GameState stays)
	void LoadFromStart()
	{
		Scenes.Start("Gameplay", () => EngineHost.Step());
		EngineHost.Step();
		hud = Object.FindObjectOfType<HudScript>();
	}

	static void Press(string press)
	{
		EngineHost.Step(0.02f, () => Scenes.Press(press));
	}

	static void Fire()
	{
		Press("OnFirePressed");
	}

	static void Escape()
	{
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Run(0.04f);
	}

	static T Find<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}

	static EnemyScript[] Enemies()
	{
		return Object.FindObjectsOfType<EnemyScript>().Where(e => !e.isCivilian).ToArray();
	}

	[Fact]
	public void HudTypesTheBriefingAndCountsEachKill()
	{
		Load("Gameplay");
		EngineHost.Run(1f);
		Assert.InRange(hud.Objective.text.Length, 10, 30);
		Assert.StartsWith("Eliminate the", hud.Objective.text);
		Assert.Equal("Sound/On", hud.SoundText.text);
		Assert.Contains("Mission0:Details", GAManager.Instance.events);
		Assert.Equal(1, PreferenceManager.NumberOfTimesGameIsPlayed);
		Press("OnBeginPressed");
		Assert.False(hud.MissionDetailsDialog.gameObject.activeSelf);
		EngineHost.Run(2f);
		Fire();
		Assert.Equal("1/7", hud.txtEnemyCount.text);
		Assert.Equal(1f / 7f, hud.enemiesKilledBar.transform.localScale.x, 3);
	}

	[Fact]
	public void SpawnedEnemiesAdvanceFireBackAndDieUntilTheLevelIsComplete()
	{
		Load("Gameplay");
		Press("OnBeginPressed");
		EnemyScript[] enemies = Enemies();
		Assert.Equal(LevelData.MissionType.StandAndDeliver, LMC.currentLevelData.missionType);
		Assert.Equal(5, enemies.Count(e => e is EnemySoldierScript));
		Assert.Equal(2, enemies.Count(e => e is EnemyCommandoScript));
		EngineHost.Run(12f);
		Assert.All(enemies, e => Assert.InRange(e.transform.position.z, 30f, 60f));
		Assert.Equal(100f, hud.player.playerCurrentHealth);
		for (int n = 0; n < 5; n++, EngineHost.Run(0.5f))
			Fire();
		Assert.Equal("5/7", hud.txtEnemyCount.text);
		Fire();
		EnemyCommandoScript hit = enemies.OfType<EnemyCommandoScript>().First(e => e.currentHealth < 200f);
		Assert.Equal(62, hit.GetComponentInChildren<Animator>().GetInteger("State"));
		for (int n = 0; n < 40 && LMC.g_enemyUnitsRemaining > 0; n++, EngineHost.Run(0.5f))
			Fire();
		Assert.Equal(0, LMC.g_enemyUnitsRemaining);
		Assert.InRange(hud.player.playerCurrentHealth, 1f, 99f);
		Assert.All(enemies.OfType<EnemySoldierScript>(), e => Assert.Equal((int)ANIMSTATES.Infantry.DEATH, e.GetComponentInChildren<Animator>().GetInteger("State")));
		Assert.False(hit.rigidbody.isKinematic);
		Assert.Equal(5, Constants.kill_count_soldier);
		Assert.Equal(2, Constants.kill_count_rocket);
		Assert.Equal("7/7", hud.txtEnemyCount.text);
		EngineHost.Run(2.1f);
		Assert.True(hud.levelFailComplete.activeSelf);
		Assert.False(hud.hudItems.activeSelf);
		Assert.False(Constants.LevelFail);
	}

	[Theory]
	[InlineData("Gameplay", "LeftArrow")]
	[InlineData("Training", "RightArrow")]
	public void ShootingACivilianFailsTheMission(string scene, string aim)
	{
		Load(scene);
		Press("OnBeginPressed");
		EngineHost.Run(2f);
		Press(aim);
		Fire();
		Assert.False(Constants.LevelFail);
		EngineHost.Run(1f);
		Assert.True(Constants.LevelFail && Constants.isGameOver);
		Assert.True(hud.levelFailComplete.activeSelf);
		Assert.False(hud.aim.activeSelf);
	}

	[Fact]
	public void AFailedLevelDoesNotCompleteWithItsLastTarget()
	{
		Load("Training");
		Press("OnBeginPressed");
		EngineHost.Run(3.5f);
		Fire();
		Press("RightArrow");
		Fire();
		EngineHost.Run(1f);
		Press("LeftArrow");
		Press("LeftArrow");
		TrainTargetMovement mover = Find<TrainTargetMovement>();
		for (int n = 0; n < 40 && !mover.IsDead; n++, EngineHost.Run(0.2f))
			Fire();
		Assert.Equal("2/2", hud.txtEnemyCount.text);
		EngineHost.Run(2.1f);
		Assert.True(Constants.LevelFail && Constants.isGameOver);
	}

	[Fact]
	public void EnemyFireKillsThePlayerAndFailsTheLevel()
	{
		Load("Gameplay");
		Press("OnBeginPressed");
		EngineHost.Run(2f);
		Fire();
		EngineHost.Run(20f);
		Assert.True(hud.player.hitSprite.gameObject.activeSelf);
		Assert.Equal(hud.player.playerCurrentHealth / 100f, hud.HealthBar.transform.localScale.x, 3);
		EngineHost.Run(30f);
		Assert.True(hud.player.isPlayerDead());
		Assert.True(Constants.LevelFail && hud.levelFailComplete.activeSelf);
		Assert.False(hud.player.hitSprite.gameObject.activeSelf);
	}

	[Fact]
	public void PowersSpendThePowerCapacityAndCoinsRefillPowerAndHealth()
	{
		Load("Gameplay");
		Press("OnBeginPressed");
		EngineHost.Run(15f);
		Press("OnInvulPressed");
		Fire();
		EngineHost.Run(9.5f);
		Assert.Equal(100f, hud.player.playerCurrentHealth);
		EngineHost.Run(4f);
		Assert.True(hud.player.playerCurrentHealth < 100f);
		Press("OnMinesPressed");
		Assert.All(hud.mine.mines, m => Assert.True(m.activeSelf));
		Press("OnMinesPressed");
		Press("OnAirStrikePressed");
		EngineHost.Run(3f);
		Assert.Equal(6, LMC.g_enemyUnitsRemaining);
		Press("OnPowerUpBtnPressed");
		Constants.setPlayerCoins(2);
		Press("OnPowerUpBtnPressed");
		Press("OnHealthBtnPressed");
		Assert.Equal(0, Constants.getPlayerCoins());
		Assert.Equal(100f, hud.player.getHealth());
		Press("OnAirStrikePressed");
		EngineHost.Run(2.1f);
		Assert.Equal(0, LMC.g_enemyUnitsRemaining);
	}

	[Fact]
	public void MinesCostTheirOwnPower()
	{
		PlayerPrefs.SetInt("AirStrikeLevel", 13);
		Load("Gameplay");
		Press("OnBeginPressed");
		Press("OnMinesPressed");
		foreach (GameObject m in hud.mine.mines)
			m.SetActive(false);
		Press("OnMinesPressed");
		Assert.All(hud.mine.mines, m => Assert.True(m.activeSelf));
	}

	[Fact]
	public void APointAtoBEnemyExitsOnceAtItsTarget()
	{
		Load("Gameplay");
		Press("OnBeginPressed");
		int exits = 0;
		EnemyScript.OnEnemyExit += () => exits++;
		LMC.currentLevelData = new LevelData { missionType = LevelData.MissionType.PointAtoB };
		LMC.totalEnemyUnitsInScene = 7;
		EnemyScript soldier = Enemies().OfType<EnemySoldierScript>().First();
		soldier.transform.position = new Vector3(0f, 0f, 3f);
		soldier.onSpawn(new EnemyDO(), null);
		EngineHost.Run(1f);
		Assert.Equal(1, exits);
		Assert.Equal(6, LMC.totalEnemyUnitsInScene);
	}

	[Fact]
	public void AHitEnemyReturnsToItsPoseUnlessItDies()
	{
		Load("Gameplay");
		Press("OnBeginPressed");
		EngineHost.Run(12f);
		EnemyCommandoScript[] commandos = Enemies().OfType<EnemyCommandoScript>().ToArray();
		Animator hit = commandos[0].GetComponentInChildren<Animator>();
		int pose = hit.GetInteger("State");
		commandos[0].setDamage(10f, Vector3.zero);
		EngineHost.Run(0.5f);
		commandos[0].setDamage(10f, Vector3.zero);
		commandos[1].setDamage(10f, Vector3.zero);
		commandos[1].setDamage(1000f, Vector3.zero);
		EngineHost.Run(1.1f);
		Assert.Equal(pose, hit.GetInteger("State"));
		Assert.Equal((int)ANIMSTATES.Infantry.DEATH, commandos[1].GetComponentInChildren<Animator>().GetInteger("State"));
	}

	[Fact]
	public void PauseMenuMutesResumesAndQuitsToTheMenu()
	{
		Load("Gameplay");
		Press("OnBeginPressed");
		Press("onBackPause");
		Assert.True(Methods.isPausedVar && hud.pausePanel.activeSelf && !hud.hudItems.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, hud.plusBtnSound.volume);
		Press("OnSound");
		Assert.Equal("Sound/Off", hud.SoundText.text);
		Assert.False(PreferenceManager.getSoundStatus());
		Press("onPauseNo");
		Assert.False(Methods.isPausedVar || hud.pausePanel.activeSelf);
		Assert.True(hud.hudItems.activeSelf && hud.aim.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, hud.plusBtnSound.volume);
		Assert.NotEqual(0, hud.hudCamera.camera.cullingMask & 1 << LayerMask.NameToLayer("HUDLayer"));
		Press("onBackPause");
		Press("onPauseYes");
		Assert.True(Constants.MenuFromPause);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Menu", SwitchScreenScript.Target);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void StoreOpensFromTheHudAndPlayReturnsToTheLevel()
	{
		Load("Gameplay");
		Press("OnBeginPressed");
		Press("showStore");
		Assert.Equal(Constants.Android_Scene.STORE, Constants.Current_Scene);
		Assert.True(hud.store.gameObject.activeSelf);
		Assert.False(hud.aim.activeSelf);
		Press("onPlayPressed");
		Assert.Equal(Constants.Android_Scene.GAMEPLAY, Constants.Current_Scene);
		Assert.False(hud.store.gameObject.activeSelf);
		Assert.True(hud.aim.activeSelf);
	}

	[Fact]
	public void SlowMotionSlowsTimeForAWhile()
	{
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		Load("Gameplay");
		Press("OnBeginPressed");
		Press("OnSloMoPressed");
		Assert.True(Constants.IsInSlowMo);
		Assert.Equal(0.1f, Time.timeScale, 3);
		EngineHost.Run(5.1f);
		Assert.False(Constants.IsInSlowMo);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TrainingTargetsFallToHeadShotsAndMovingHitsUntilTheLevelIsComplete()
	{
		Load("Training");
		Press("OnBeginPressed");
		EngineHost.Run(3.5f);
		PopUpTargetBehaviour popUp = Find<PopUpTargetBehaviour>();
		Fire();
		Assert.True(popUp.IsDead);
		Assert.Equal("1/2", hud.txtEnemyCount.text);
		EngineHost.Step();
		Assert.Equal(1, Constants.HeadShots);
		Assert.True(hud.headShot.activeSelf);
		Press("LeftArrow");
		TrainTargetMovement mover = Find<TrainTargetMovement>();
		for (int n = 0; n < 40 && !mover.IsDead; n++, EngineHost.Run(0.2f))
			Fire();
		Fire();
		Assert.Equal("2/2", hud.txtEnemyCount.text);
		Assert.Equal("1", hud.KilledEnemiesText.text);
		EngineHost.Run(2.1f);
		Assert.True(hud.levelFailComplete.activeSelf);
		Assert.False(Constants.LevelFail);
	}

	[Fact]
	public void PopUpTargetsCycleUpAndDownAndABodyShotCounts()
	{
		Load("Training");
		Press("OnBeginPressed");
		PopUpEnemiesRandomly group = Find<PopUpEnemiesRandomly>();
		while (!group.enemies.Any(e => e.activeSelf))
			EngineHost.Step();
		Transform board = group.enemies.First(e => e.activeSelf).GetComponent<PopUpTargetBehaviour>().target;
		Assert.Equal(270f, board.localEulerAngles.x, 1);
		EngineHost.Run(1.3f);
		Assert.Equal(0f, board.localEulerAngles.x, 1);
		EngineHost.Run(4.3f);
		Assert.Equal(270f, board.localEulerAngles.x, 1);
		Press("DownArrow");
		PopUpTargetBehaviour up = null;
		for (int n = 0; n < 400 && up == null; n++, EngineHost.Step())
			up = Object.FindObjectsOfType<PopUpTargetBehaviour>().FirstOrDefault(p => !p.isCivilian && p.target.localEulerAngles.x == 0f);
		Fire();
		Assert.True(up.IsDead);
		Assert.Equal(0, Constants.HeadShots);
		EngineHost.Run(0.3f);
		Assert.Equal(270f, up.target.localEulerAngles.x, 1);
	}

	[Fact]
	public void RingTargetScoresByRingUpToTheTargetScore()
	{
		Load("TrainingScales");
		Press("OnBeginPressed");
		Sniper3DEnemyHandler handler = Find<Sniper3DEnemyHandler>();
		HangingDummyTargetMovement swing = Find<HangingDummyTargetMovement>();
		while (Mathf.Abs(swing.transform.position.x) > 0.08f)
			EngineHost.Step();
		Fire();
		Assert.Equal(10, handler.currentScore);
		EngineHost.Step();
		Assert.Equal(1, Constants.PerfectShots);
		Assert.True(hud.PerfectShot.activeSelf);
		for (int n = 0; n < 40 && handler.currentScore < 20; n++, EngineHost.Run(0.3f))
			Fire();
		Assert.Equal("20", handler.CurrentScoreMesh.text);
		EngineHost.Step();
		Assert.False(swing.isON);
		EngineHost.Run(2.1f);
		Assert.True(hud.levelFailComplete.activeSelf);
	}

	[Fact]
	public void BackKeyPausesAndResumesTheLevel()
	{
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		LoadFromStart();
		EngineHost.Run(4.1f);
		Press("OnBeginPressed");
		Escape();
		Assert.True(Methods.isPausedVar && hud.pausePanel.activeSelf);
		Escape();
		Assert.False(Methods.isPausedVar || hud.pausePanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("tutorial")]
	[InlineData("begin")]
	[InlineData("loading")]
	public void BackKeyIsIgnoredUntilTheLevelIsUnderWay(string missing)
	{
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(missing != "tutorial");
		LoadFromStart();
		if (missing != "loading")
			EngineHost.Run(4.1f);
		if (missing != "begin")
			Press("OnBeginPressed");
		Escape();
		Assert.False(Methods.isPausedVar || hud.pausePanel.activeSelf);
	}
}
