using System.Linq;

public static class GunsUnlockData
{
	public static int[] _GunsUnlockData = Enumerable.Range(0, 28).ToArray();
}
