using System.Linq;

// Per-gun tables for the 27 guns of the weapons list: plain working values, the game's own are not in
// the first commit. Names and prices come from the server (ServerCallHandler.LoadWeaponsInfoFromBO).
public static class STATCONSTANTS
{
	public static string[] gunNames;
	public static int[] gunCashGoldPrice;
	public static int[] gunPurchasePriceType;

	public static int[] GunMinDamage = Enumerable.Range(0, 27).Select(i => 20 + 5 * i).ToArray();
	public static int[] GunMaxDamage = Enumerable.Range(0, 27).Select(i => 120 + 10 * i).ToArray();
	public static int[] GunMinStability = Enumerable.Repeat(30, 27).ToArray();
	public static int[] GunMaxStability = Enumerable.Repeat(100, 27).ToArray();
	public static int[] GunMinZoom = Enumerable.Repeat(2, 27).ToArray();
	public static int[] GunMaxZoom = Enumerable.Repeat(12, 27).ToArray();
	public static int[] GunMinCapacity = Enumerable.Repeat(5, 27).ToArray();
	public static int[] GunMaxCapacity = Enumerable.Repeat(15, 27).ToArray();
	public static float[] GunMinReloadTime = Enumerable.Repeat(0.5f, 27).ToArray();
	public static float[] GunMaxReloadTime = Enumerable.Repeat(2f, 27).ToArray();
	public static int[] GunRateBasePrice = Enumerable.Range(0, 27).Select(i => 100 + 50 * i).ToArray();
	public static int[] GunRatePriceStep = Enumerable.Repeat(10, 27).ToArray();

	public static int[] gunUpgradeCoinPrice = { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22 };
	public static int[] gunUpgradeWaitTime = { 0, 0, 0, 1, 2, 5, 10, 15, 20, 30, 60 };
}
