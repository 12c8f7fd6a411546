using UnityEngine;
using System;

public static class PreferenceManager
{
	public static int getSelectedGun() { return PlayerPrefs.GetInt("SelectedGun", 1); }
	public static void setSelectedGun(int gun) { PlayerPrefs.SetInt("SelectedGun", gun); }
	public static void ResetGunSelection() { setSelectedGun(1); }

	public static int getAirGunDamage(int gun) { return PlayerPrefs.GetInt("GunDamage" + gun, STATCONSTANTS.GunMinDamage[gun]); }
	public static void upgradeAirGunDamage(int gun, int step) { PlayerPrefs.SetInt("GunDamage" + gun, getAirGunDamage(gun) + step); }
	public static float getAirGunStability(int gun) { return PlayerPrefs.GetFloat("GunStability" + gun, STATCONSTANTS.GunMinStability[gun]); }
	public static void upgradeAirGunStability(int gun, float step) { PlayerPrefs.SetFloat("GunStability" + gun, getAirGunStability(gun) + step); }
	public static float getAirGunZoom(int gun) { return PlayerPrefs.GetFloat("GunZoom" + gun, STATCONSTANTS.GunMinZoom[gun]); }
	public static void upgradeAirGunZoom(int gun, float step) { PlayerPrefs.SetFloat("GunZoom" + gun, getAirGunZoom(gun) + step); }
	public static int getAirGunCapacity(int gun) { return PlayerPrefs.GetInt("GunCapacity" + gun, STATCONSTANTS.GunMinCapacity[gun]); }
	public static void upgradeAirGunCapacity(int gun, int step) { PlayerPrefs.SetInt("GunCapacity" + gun, getAirGunCapacity(gun) + step); }

	public static int getAirGunDamageLevel(int gun) { return PlayerPrefs.GetInt("GunDamageLevel" + gun, 0); }
	public static void upgradeAirGunDamageLevel(int gun, int step) { PlayerPrefs.SetInt("GunDamageLevel" + gun, getAirGunDamageLevel(gun) + step); }
	public static int getAirGunStabilityLevel(int gun) { return PlayerPrefs.GetInt("GunStabilityLevel" + gun, 0); }
	public static void upgradeAirGunStabilityLevel(int gun, int step) { PlayerPrefs.SetInt("GunStabilityLevel" + gun, getAirGunStabilityLevel(gun) + step); }
	public static int getAirGunZoomLevel(int gun) { return PlayerPrefs.GetInt("GunZoomLevel" + gun, 0); }
	public static void upgradeAirGunZoomLevel(int gun, int step) { PlayerPrefs.SetInt("GunZoomLevel" + gun, getAirGunZoomLevel(gun) + step); }
	public static int getAirGunCapacityLevel(int gun) { return PlayerPrefs.GetInt("GunCapacityLevel" + gun, 0); }
	public static void upgradeAirGunCapacityLevel(int gun, int step) { PlayerPrefs.SetInt("GunCapacityLevel" + gun, getAirGunCapacityLevel(gun) + step); }
	public static void setGunUpgrading(int gun, int value) { PlayerPrefs.SetInt("GunUpgrading" + gun, value); }

	public static int getLevelNumber() { return PlayerPrefs.GetInt("LevelNumber", 1); }
	public static void setLevelNumber(int level) { PlayerPrefs.SetInt("LevelNumber", level); }
	public static int getLatestLevel() { return PlayerPrefs.GetInt("LatestLevel", 1); }
	public static int getXP_LEVEL() { return 1 + ServerPreference.GetXP() / 100; }

	public static float getEnergyValue() { return PlayerPrefs.GetFloat("EnergyValue", 1f); }
	public static void setEnergyValue(float value) { PlayerPrefs.SetFloat("EnergyValue", value); }
	public static float getGenericTimerValue(string id) { return PlayerPrefs.GetFloat("GenericTimer" + id, 0f); }
	public static void setGenericTimerValue(string id, float value) { PlayerPrefs.SetFloat("GenericTimer" + id, value); }

	public static DateTime getGameCloseTime() { return getTime("GameCloseTime"); }
	public static void setGameCloseTime() { PlayerPrefs.SetString("GameCloseTime", DateTime.Now.ToBinary().ToString()); }
	public static DateTime getPromoTimer() { return getTime("PromoTimer"); }
	public static bool getIsPromoShown() { return PlayerPrefs.GetInt("PromoShown", 0) == 1; }

	static DateTime getTime(string key)
	{
		return PlayerPrefs.HasKey(key) ? DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(key))) : DateTime.MinValue;
	}

	public static bool getSoundStatus() { return PlayerPrefs.GetInt("SoundStatus", 1) == 1; }
	public static void setSoundStatus(bool on) { PlayerPrefs.SetInt("SoundStatus", on ? 1 : 0); }
	public static bool getNotificationStatus() { return PlayerPrefs.GetInt("NotificationStatus", 1) == 1; }
	public static bool getGameTutorialShowin() { return PlayerPrefs.GetInt("GameTutorialShown", 0) == 1; }
	public static bool getStoreTutorialShown() { return PlayerPrefs.GetInt("StoreTutorialShown", 0) == 1; }

	public static int getPlayeHealth() { return PlayerPrefs.GetInt("PlayerHealth", 100); }
	public static int getPlayePower() { return PlayerPrefs.GetInt("PlayerPower", 100); }
	public static int getAirStrikeLevel() { return PlayerPrefs.GetInt("AirStrikeLevel", 0); }
	public static int getInvisiabilityLevel() { return PlayerPrefs.GetInt("InvisiabilityLevel", 0); }
	public static int getMinesLevel() { return PlayerPrefs.GetInt("MinesLevel", 0); }

	public static bool AdsRemoved
	{
		get { return PlayerPrefs.GetInt("AdsRemoved", 0) == 1; }
		set { PlayerPrefs.SetInt("AdsRemoved", value ? 1 : 0); }
	}

	public static bool HasLogIn
	{
		get { return PlayerPrefs.GetInt("HasLogIn", 0) == 1; }
		set { PlayerPrefs.SetInt("HasLogIn", value ? 1 : 0); }
	}

	public static int NumberOfTimesGameIsPlayed
	{
		get { return PlayerPrefs.GetInt("NumberOfTimesGameIsPlayed", 0); }
		set { PlayerPrefs.SetInt("NumberOfTimesGameIsPlayed", value); }
	}
}
