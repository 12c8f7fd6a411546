using UnityEngine;

public static class ServerPreference
{
	public static int GetCash() { return PlayerPrefs.GetInt("ServerCash", 0); }
	public static void AddCash(int value) { PlayerPrefs.SetInt("ServerCash", GetCash() + value); }
	public static int GetGold() { return PlayerPrefs.GetInt("ServerGold", 0); }
	public static void AddGold(int value) { PlayerPrefs.SetInt("ServerGold", GetGold() + value); }
	public static int GetXP() { return PlayerPrefs.GetInt("ServerXP", 0); }
	public static void AddXP(int value) { PlayerPrefs.SetInt("ServerXP", GetXP() + value); }
	public static int GetKP() { return PlayerPrefs.GetInt("ServerKP", 0); }
	public static void AddKP(int value) { PlayerPrefs.SetInt("ServerKP", GetKP() + value); }
	public static void AddTP(int value) { PlayerPrefs.SetInt("ServerTP", PlayerPrefs.GetInt("ServerTP", 0) + value); }

	public static bool GetIsWeaponPurchased(int id)
	{
		return PlayerPrefs.GetInt("ServerWeapon" + id, id == 1 ? 1 : 0) == 1;
	}

	public static void SetIsWeaponPurchased(int id, bool purchased)
	{
		PlayerPrefs.SetInt("ServerWeapon" + id, purchased ? 1 : 0);
	}
}
