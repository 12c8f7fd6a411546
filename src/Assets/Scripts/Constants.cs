using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SampleClassLibrary;

public static class Constants
{
	public enum Android_Scene { LOADING, MENU, STORE, GAMEPLAY }

	public static Android_Scene Current_Scene = Android_Scene.LOADING;
	public static MainMenu.View previousView;
	public static int Selected_Level = 1;
	public static bool BeginPressed, isGameOver, LevelFail, MenuFromPause, DontPause, IsInSlowMo, KillShotActive, IsFirstBulletFired;
	public static bool StoreFromMenu, CashSelected, isComingFromGameplay, isComingFromTutorial, shouldShowPromoWeapon, hasPlayedWithPromo, ShouldShowLevelUp, CivillianWasCop;
	public static int promoWeaponLevel = 100;

	// the player's walk-in (PlayerMovement) while it runs
	public static bool isPlayerMoving
	{
		get { PlayerMovement walk = Object.FindObjectOfType<PlayerMovement>(); return walk && walk.enabled && walk.isPlayerMoving; }
	}

	public static string MissionTitle = "", Objective = "", Target = "", Intel = "", WinMessage = "", FailMessage = "";
	public static string GangName;
	public static int HeadShots, PerfectShots, Score, killBonus, totalSpawn;
	public static int kill_count_soldier, kill_count_rocket, kill_count_copter, kill_count_tank;

	public static gangBO CachedServerData_GangBO;
	public static List<WeaponInfo> CachedServerData_Weapons;
	public static WeaponInfo discountedWeaponInfo;
	public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();

	public static string EventFlowString = "", EventFlowString2 = "", EventTutorialString = "";

	public static int getPlayerCash() { return PlayerPrefs.GetInt("PlayerCash", 0); }
	public static void setPlayerCash(int value) { PlayerPrefs.SetInt("PlayerCash", value); }
	public static void decrementPlayerCash(int value) { setPlayerCash(getPlayerCash() - value); }

	public static int getPlayerCoins() { return PlayerPrefs.GetInt("PlayerCoins", 0); }
	public static void setPlayerCoins(int value) { PlayerPrefs.SetInt("PlayerCoins", value); }
	public static void incrementPlayerCoins(int value) { setPlayerCoins(getPlayerCoins() + value); }
	public static void decrementPlayerCoins(int value) { setPlayerCoins(getPlayerCoins() - value); }

	public static bool getIsGunUnLocked(int id)
	{
		return PlayerPrefs.GetInt("GunUnLocked" + id, id == 1 ? 1 : 0) == 1;
	}

	public static void setIsGunUnLocked(int id, bool unlocked)
	{
		PlayerPrefs.SetInt("GunUnLocked" + id, unlocked ? 1 : 0);
	}

	public static int getLevelKP()
	{
		return kill_count_soldier + kill_count_rocket + kill_count_copter + kill_count_tank;
	}

	public static HudScript getHud()
	{
		return Object.FindObjectOfType<HudScript>();
	}

	public static string ResolveTextSize(string text, int charsPerLine)
	{
		string result = "", line = "";
		foreach (string word in text.Split(' '))
		{
			if (line.Length > 0 && line.Length + 1 + word.Length > charsPerLine)
			{
				result += line + "\n";
				line = word;
			}
			else
				line = line.Length > 0 ? line + " " + word : word;
		}
		return result + line;
	}

	static Dictionary<MonoBehaviour, int> typers = new Dictionary<MonoBehaviour, int>();

	public static void TextTyper(MonoBehaviour mono, string text, TextMesh mesh, float delay, float perChar)
	{
		StopTextTyper(mono);
		mono.StartCoroutine(typeText(mono, typers[mono], text, mesh, delay, perChar));
	}

	public static void StopTextTyper(MonoBehaviour mono)
	{
		typers[mono] = typers.ContainsKey(mono) ? typers[mono] + 1 : 1;
	}

	static IEnumerator typeText(MonoBehaviour mono, int id, string text, TextMesh mesh, float delay, float perChar)
	{
		yield return new WaitForSeconds(delay);
		for (int i = 0; i < text.Length && typers[mono] == id; i++)
		{
			mesh.text += text[i];
			yield return new WaitForSeconds(perChar);
		}
	}

	public static float AngleDiff(float a, float b)
	{
		float d = Mathf.Abs(a - b) % 360f;
		return d > 180f ? 360f - d : d;
	}

	public static void LogGAEvent(string eventName)
	{
		GAManager.Instance.LogDesignEvent(eventName);
	}

	public static void ReportEventFlowString()
	{
		LogGAEvent(EventFlowString);
	}

	public static void AppendAndLog(ref string s, string add)
	{
		s += add;
		LogGAEvent(s);
	}

	public static void AppendIfContainsAndLog(ref string s, string add, string ifContains)
	{
		if (s.Contains(ifContains))
			AppendAndLog(ref s, add);
	}
}
