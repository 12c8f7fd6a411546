using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J4 offline server calls, J17 energy/health/timers, J18 level rules, J19 Methods.
public class RulesTests : GameTest
{
	ServerConstants.ResponceStatusCodes code;

	// the offline server's stored progress, then the game's boot: Splash (EnergyManager, HealthManager) -> login -> Menu
	static void Boot(int cash = 0, int gold = 0, int xp = 0)
	{
		ServerPreference.AddCash(cash);
		ServerPreference.AddGold(gold);
		ServerPreference.AddXP(xp);
		EngineHost.LoadScene("Splash");
		EngineHost.Run(5f);
	}

	void Buy(int gun, int discounted = 0) { ServerCallHandler.BuyWeapon(null, gun, discounted, (c, m, id) => code = c); }

	void Complete(int killPoints, int xp, int gold, int cash)
	{
		ServerCallHandler.SyncMissionComplete(null, 0, 0, 0, killPoints, xp, gold, cash, 0, 1, (c, m) => code = c);
	}

	static void CloseTimeAgo(double seconds)
	{
		PlayerPrefs.SetString("GameCloseTime", DateTime.Now.AddSeconds(-seconds).ToBinary().ToString());
	}

	[Fact]
	public void J4_OfflineServerCallsChargeAndPay()
	{
		Boot(1000, 20);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1000, Constants.getPlayerCash());
		Assert.Equal("Guest_38291", Constants.GangName);
		Assert.Equal(2, Constants.discountedWeaponInfo.id);

		Buy(3);
		Assert.Equal(ServerConstants.ResponceStatusCodes.Success, code);
		Assert.Equal(250, Constants.getPlayerCash());
		Assert.True(ServerPreference.GetIsWeaponPurchased(3));

		ServerCallHandler.BuyRefill(null, 1, (c, m, t) => code = c);
		Assert.Equal(10, Constants.getPlayerCoins());

		ServerCallHandler.SyncMissionStart(null, EnergyManager.EnergyValue, 0, 0, 0, 1, (c, m) => code = c);
		Assert.Equal(ServerConstants.ResponceStatusCodes.Success, code);
		Complete(0, 30, 5, 100);
		Assert.Equal(350, Constants.getPlayerCash());
		Assert.Equal(15, Constants.getPlayerCoins());
		Assert.Equal(30, Constants.CachedServerData_GangBO.experiencePoints);
		Assert.Equal(100f, HealthManager.HealthValue, 3);
		Assert.False(Constants.ShouldShowLevelUp);

		string json = ServerConstants.GetJSONFromObject(RequestBuilder.GetWeaponsPurchaseRequestObject(3, 1));
		Assert.Contains("\"PageName\":\"gw3d_store.aspx\"", json);
		Assert.Contains("\"gangId\":1,\"ItemId\":3,\"IsDiscounted\":1", json);
	}

	[Fact]
	public void J4_NotEnoughGoldCashOrEnergyAndTheDiscountedPrice()
	{
		Boot(0, 15);
		Buy(2, 1);
		Assert.Equal(ServerConstants.ResponceStatusCodes.Success, code);
		Assert.Equal(5, Constants.getPlayerCoins());

		Buy(4);
		Assert.Equal(ServerConstants.ResponceStatusCodes.StoreNotEnoughGold, code);
		Assert.False(ServerPreference.GetIsWeaponPurchased(4));
		Buy(5);
		Assert.Equal(ServerConstants.ResponceStatusCodes.StoreNotEnoughCash, code);
		Assert.False(ServerPreference.GetIsWeaponPurchased(5));
		ServerCallHandler.BuyRefill(null, 1, (c, m, t) => code = c);
		Assert.Equal(ServerConstants.ResponceStatusCodes.StoreNotEnoughGold, code);
		Assert.Equal(5, Constants.getPlayerCoins());

		for (int i = 0; i < 10; i++)
			EnergyManager.UseEnergy();
		ServerCallHandler.SyncMissionStart(null, EnergyManager.EnergyValue, 0, 0, 0, 1, (c, m) => code = c);
		Assert.Equal(ServerConstants.ResponceStatusCodes.NotEnoughEnergy, code);
	}

	[Fact]
	public void J4_MissionCompleteLevelsUpShowsPromoAndTrainingGivesNoXP()
	{
		Boot(0, 0, 90);
		Assert.False(Constants.shouldShowPromoWeapon);
		Complete(0, 20, 0, 0);
		Assert.True(Constants.ShouldShowLevelUp);
		Assert.True(Constants.shouldShowPromoWeapon);
		Assert.Equal(2, PreferenceManager.getXP_LEVEL());

		Complete(1, 500, 0, 0);
		Assert.False(Constants.ShouldShowLevelUp);
		Assert.Equal(110, ServerPreference.GetXP());
		Assert.Equal(1, PlayerPrefs.GetInt("ServerTP", 0));
	}

	[Fact]
	public void J17_EnergyHealthTimerRefillPersistAndRestore()
	{
		Boot();
		FuelPushServiceHandler push = GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>();
		GenericTimer timer = new GameObject("Timer").AddComponent<GenericTimer>();
		timer.id = "3";
		timer.maxSecToCompleteTimer = 60f;
		EnergyManager.UseEnergy();
		HealthManager.SetHealthValues(50f, 100f, 12f);
		Assert.Equal(90f, EnergyManager.EnergyValue, 2);

		EngineHost.Run(6f);
		Assert.Equal(91f, EnergyManager.EnergyValue, 1);
		Assert.Equal(50.5f, HealthManager.HealthValue, 1);
		Assert.Equal(0.1f, timer.TimerPercentage, 2);

		EngineHost.Pause(true);
		Assert.Equal(0.91f, PreferenceManager.getEnergyValue(), 2);
		Assert.Equal(0.1f, PreferenceManager.getGenericTimerValue("3"), 2);
		CloseTimeAgo(30);
		EngineHost.Pause(false);
		Assert.Equal(96f, EnergyManager.EnergyValue, 1);
		Assert.Equal(0.6f, timer.TimerPercentage, 2);

		EngineHost.Quit();
		Assert.Equal(0.96f, PreferenceManager.getEnergyValue(), 2);
		Assert.InRange(push.requests.Single(), 23900, 24100);

		Assert.False(HealthManager.DeductHealth(20.5f));
		Assert.Equal(30f, HealthManager.HealthValue, 1);
		EnergyManager.SetEnergyValues(40.5f);
		Assert.Equal(40.5f, EnergyManager.EnergyValue, 2);
		Assert.Equal(3f, EnergyManager.TimeTillNextEnergy, 2);
		EnergyManager.FillEnergy();
		HealthManager.FillHealth();
		timer.FillTimer();
		Assert.Equal(100f, EnergyManager.EnergyValue, 2);
		Assert.Equal(100f, HealthManager.HealthValue, 2);
		Assert.Equal(1f, PreferenceManager.getGenericTimerValue("3"), 2);
	}

	[Fact]
	public void J17_EmptyStaysAtZeroTimeAwayIsCappedAndDeathSticks()
	{
		Boot();
		GenericTimer timer = new GameObject("Timer").AddComponent<GenericTimer>();
		for (int i = 0; i < 11; i++)
			EnergyManager.UseEnergy();
		Assert.Equal(0f, EnergyManager.EnergyValue);
		Assert.False(EnergyManager.HasEnoughEnergyToPlay());

		EngineHost.Pause(true);
		CloseTimeAgo(7200);
		EngineHost.Pause(false);
		Assert.Equal(100f, EnergyManager.EnergyValue, 2);
		Assert.Equal(0f, timer.RemainingSeconds, 2);
		Assert.True(EnergyManager.HasEnoughEnergyToPlay());

		EnergyManager.SetEnergyValues(5f, 50f, 60f);
		EngineHost.Run(60f);
		Assert.Equal(6f, EnergyManager.EnergyValue, 1);
		Assert.Equal(50f, EnergyManager.EnergyValueMax);

		HealthManager.SetHealthValues(30f);
		Assert.True(HealthManager.DeductHealth(50f));
		EngineHost.Step();
		Assert.InRange(HealthManager.HealthValue, 0f, 0.1f);
	}

	[Fact]
	public void J18_LevelRulesForTheFirstLevel()
	{
		LevelManager level = new LevelManager(1);
		Assert.Equal(31, level.getCurrentLevelTotalEnemies());
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, level.getEnemySquad());
		Assert.Equal(10.1f, level.getEnemyHealth(1), 3);
		List<int> ids = new List<int>();
		for (int i = 0; i < 28; i++)
			ids.Add(level.generateEnemySpawnId());
		Assert.Equal(Enumerable.Repeat(1, 21).Concat(new[] { -1 }).Concat(Enumerable.Repeat(1, 5)).Concat(new[] { 0 }), ids);
		Assert.Equal(4, level.calculateStagebonus(70f));
		Assert.Equal(2, level.calculateStagebonus(69f));
		Constants.kill_count_soldier = 10;
		Assert.InRange(level.calculateStageCompletionCash(), 50, 70);
		Constants.kill_count_soldier = 0;
		Constants.kill_count_tank = 1;
		Assert.InRange(level.calculateStageCompletionCash(), 50, 70);
		level.loadNextLevel();
		Assert.Equal(2, new LevelManager().getCurrentLevel());

		LevelData data = Methods.loadAndGetLevelData(1, 1);
		SADLevelManager sad = new SADLevelManager(data);
		Assert.Equal(7, sad.getTotalEnemies());
		List<int> spawns = new List<int>();
		for (int i = 0; i < 7; i++)
			spawns.Add(sad.generateSADEnemyId());
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1 }, spawns.OrderBy(i => i));
		Assert.Equal(404, sad.generateSADEnemyId());
		Assert.Equal(200, sad.getEnemyData(1).health);

		LevelDataLoader loader = new GameObject("LevelDataLoader").AddComponent<LevelDataLoader>();
		loader.ep1 = new[] { data };
		Assert.Same(data, LevelDataLoader.Instance.getLevelData(1, 0));
	}

	[Fact]
	public void J18_BossLevelSquadsRandomSpawnIdsAndPointAtoBCycle()
	{
		LevelManager boss = new LevelManager(20);
		Assert.True(boss.getBossStatus());
		Assert.False(new LevelManager(19).getBossStatus());
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 4, 4, 4 }, boss.getEnemySquad());
		Assert.Equal(61, boss.getCurrentLevelTotalEnemies());
		Assert.Equal(600f, boss.getEnemyHealth(5));
		Assert.Equal(6, boss.calculateStagebonus(50f));
		Assert.Equal(600, boss.calculateStageCompletionCash());

		Dictionary<int, int> spawned = new Dictionary<int, int>();
		for (int i = 0; i < 10000; i++)
		{
			int id = boss.generateEnemySpawnId();
			if (id == 0 && boss.getTotalEnemyUnits() == 0f)
				break;
			if (id != 0)
				spawned[id] = spawned.ContainsKey(id) ? spawned[id] + 1 : 1;
		}
		Assert.Equal(new Dictionary<int, int> { { 1, 30 }, { 2, 2 }, { 3, 6 }, { 4, 5 }, { -1, 2 } }, spawned);

		SADLevelManager pab = new SADLevelManager(Methods.loadAndGetLevelData(1, 1));
		int[] round = Enumerable.Range(0, 7).Select(i => pab.generatePABEnemyId()).ToArray();
		Assert.Equal(round, Enumerable.Range(0, 7).Select(i => pab.generatePABEnemyId()));
		Assert.Null(Methods.loadAndGetLevelData(1, 99));
	}

	[Fact]
	public void J19_MethodsPauseSlowMotionSoundsTextAndSets()
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		SoundManager sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
		AudioSource bg = sounds.gameObject.AddComponent<AudioSource>();
		bg.clip = new AudioClip { length = 100f };
		sounds.sounds = new[] { bg };
		TextMesh cash = new GameObject("Cash").AddComponent<TextMesh>();

		Methods.AnimateText(sounds, cash, 0, 100, 1f);
		EngineHost.Run(0.5f);
		Methods.pauseGame();
		EngineHost.Step();
		string mid = cash.text;
		Assert.InRange(int.Parse(mid), 45, 55);
		EngineHost.Run(1f);
		Assert.Equal(mid, cash.text);
		Constants.IsInSlowMo = true;
		Methods.resumeGame();
		Assert.Equal(0.1f, Time.timeScale);
		EngineHost.Run(1f);
		Assert.InRange(int.Parse(cash.text), 55, 65);
		EngineHost.Run(5f);
		Assert.Equal("100", cash.text);

		PreferenceManager.setSoundStatus(false);
		sounds.Play(SoundManager.Sound.MENU_BG);
		Methods.playPoolSound(sounds.gameObject);
		Assert.False(bg.isPlaying);
		PreferenceManager.setSoundStatus(true);
		sounds.Play(SoundManager.Sound.MENU_BG);
		Assert.True(bg.isPlaying);

		Assert.Same(player, Methods.getPlayer());
		Assert.Equal(new[] { 1, 1, 1, 2, 2, 2, 3 }, Methods.generateSubset("abc").Select(s => s.Length));
		Assert.Equal(new[] { "a", "ab", "abc", "ac", "b", "bc", "c" }, Methods.generateSubset("abc").OrderBy(s => s, StringComparer.Ordinal));
		int[] ids = Enumerable.Range(0, 20).ToArray();
		Methods.Shuffle(ids);
		Assert.Equal(Enumerable.Range(0, 20), ids.OrderBy(i => i));
		Assert.InRange(Methods.getRandomNumber(500, 700), 500, 699);
		Assert.Equal(0.25f, Methods.getPercentage(10f, 2f, 4f), 3);
		Assert.Equal(Mathf.PI / 2f, Methods.getAngle(new Vector2(1f, 3f), new Vector2(1f, 1f)), 4);
	}
}
