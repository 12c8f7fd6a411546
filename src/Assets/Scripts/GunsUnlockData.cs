using System.Linq;

// The level that unlocks each gun id (plain values: gun n at level n).
public static class GunsUnlockData
{
	public static int[] _GunsUnlockData = Enumerable.Range(0, 28).ToArray();
}
