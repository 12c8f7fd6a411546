// Stand-in for UnityEngine.Random: deterministic (the same sequence after each EngineHost.Reset).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random(0);

		public static float Range(float min, float max) { return min + (max - min) * (float)rng.NextDouble(); }
		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min > max ? rng.Next(max + 1, min + 1) : min; }

		internal static void reset() { rng = new System.Random(0); }
	}
}
